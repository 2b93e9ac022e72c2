/*
 * Builds and extends a row of background tiles. Start picks one of two themes, activates its
 * backdrop, and places ten tiles, each one tile width further right. CollectorScript raises the
 * shared static collcounter when it removes a "back" or "pole" object. Update adds one tile per
 * frame while that count is ahead of the local counter, so the row grows as pieces are collected.
 */
using UnityEngine;
using UnityEngine.UI;
public class BackSpwanner : MonoBehaviour
{
    [SerializeField]
    private BoxCollider2D back;
    [SerializeField]
    private GameObject[] backObj;
    [SerializeField]
    private Transform prevPos;

    private Vector3 backSize;
    private float xPos;

    [SerializeField]
    private GameObject back1;

    [SerializeField]
    private GameObject back2;

    /// <summary>
    /// Static so CollectorScript can raise it; Start zeroes it, so each scene load starts the count
    /// afresh.
    /// </summary>
    public static int collcounter;

    private int randForBack;

    private int counter;

    void Start()
    {
        collcounter=0;
        counter =0;
        backSize = back.size;
        xPos = prevPos.position.x;

        // The upper bound 3 is excluded, so the result is 1 or 2, which fixes the theme for the
        // whole scene.
        randForBack = Random.Range(1, 3);

        Vector3 bg1 = back1.GetComponent<BoxCollider2D>().bounds.size;
        Vector3 bg2 = back2.GetComponent<BoxCollider2D>().bounds.size;

        if (randForBack == 1)
        {
            for (int i = 0; i < 10; i++)
            {
                back1.SetActive(true);
                xPos = xPos + backSize.x;                
                // Each tile is placed before the spawner moves. With prevPos.x at 0 and a tile
                // width of 2, the first tile sits at the spawner's starting spot, the rest at 2, 4
                // … 18, and the spawner ends at 20.
                Instantiate(backObj[0],transform.position,Quaternion.identity);
                transform.position = new Vector3(xPos, prevPos.position.y, prevPos.position.z);
            }
        }
        else if (randForBack == 2)
        {
            for (int i = 0; i < 10; i++)
            {
                back2.SetActive(true);
                xPos = xPos + backSize.x;                
                    Instantiate(backObj[1], transform.position, Quaternion.identity);
                    transform.position = new Vector3(xPos, prevPos.position.y, prevPos.position.z);
            }
        }                
    }


    void Update()
    {
        // At most one tile is added per frame; if several pieces are collected at once, the
        // spawner catches up over the following frames.
        if(collcounter>counter)
        {            
            if (randForBack == 1)
            {
                Instantiate(backObj[0], transform.position, Quaternion.identity);
                xPos = xPos + backSize.x;
                transform.position = new Vector3(xPos, prevPos.position.y, prevPos.position.z);
                counter++;
            }
            else if (randForBack == 2)
            {
                Instantiate(backObj[1], transform.position, Quaternion.identity);
                xPos = xPos + backSize.x;
                transform.position = new Vector3(xPos, prevPos.position.y, prevPos.position.z);
                counter++;
            }
        }
    }
}
