/*
 * Places platform bars one at a time, each to the right of the last. Every spwanBar call picks an
 * x beyond the current platform's right edge, a random height within a fixed band, and one of four
 * prefabs (two plain bars, two cherry bars). It then makes the new bar the reference for the next
 * call. Start places the first bar; later bars appear only when the static createBar flag is set,
 * and the flag is cleared after each spawn, so one request yields one bar. No bars spawn while
 * GameManager.gameOver holds.
 */
using UnityEngine;

public class BarSpwanner : MonoBehaviour
{
    [SerializeField]
    private GameObject[] bar;

    [SerializeField]
    private GameObject[] cherryBar;

    [SerializeField]
    private Transform cameraPos;

    [SerializeField]
    private BoxCollider2D firstPlat;

    private float upperBound;
    private float lowerBound;
    private float randomX;

    private float temp1;
    private float temp2;

    private Vector3 newPos;
    private Vector3 newSpwannerPos;

    private Vector3 platBound;

    private float yLowerBound;
    private float yUpperBound;

    private GameObject temp;

    private int whichBar;

    /// <summary>
    /// Static request flag; Start and every spawn clear it.
    /// </summary>
    public static bool createBar;

    private Camera cam;

    private float camHeight;
    private float camWidth;

    void Start()
    {
        yLowerBound = -3.92f;
        yUpperBound = -2.895f;

        cam = Camera.main;

        // Orthographic size is half the view height, so the width is height times aspect; for
        // example, size 5 at 16:9 gives a view 10 high and about 17.8 wide.
        camHeight = 2f * cam.orthographicSize;
        camWidth = camHeight * cam.aspect;

        createBar = false;
        //first bar spwan
        spwanBar();
    }

    // Update is called once per frame
    void Update()
    {
        if (createBar && !GameManager.gameOver)
        {
            spwanBar();
        }
    }

    void spwanBar()
    {

        lowerBound = 1.2f;
        upperBound = camWidth - 1.2f;

        platBound = firstPlat.bounds.size;
        // temp1 is 1.2 units past the current platform's right edge. For a platform at x 0 with
        // width 2 and a camera width of 17.8, temp1 is 2.2 and temp2 is 18.8 minus half the
        // platform's height.
        temp1 = firstPlat.transform.position.x + platBound.x / 2 + lowerBound;
        temp2 = temp1 + upperBound - platBound.y / 2;

        randomX = Random.Range(temp1, temp2);

        transform.position = new Vector3(randomX, firstPlat.transform.position.y, 0);

        // 1 to 10: values 1–4 pick the first plain bar, 5–8 the second, 9 and 10 one cherry bar
        // each, giving 40/40/10/10 percent.
        whichBar = Random.Range(1, 11);

        if (whichBar <= 4)
        {
            temp = Instantiate(bar[0], new Vector3(transform.position.x, Random.Range(yLowerBound, yUpperBound), transform.position.z), Quaternion.identity);
        }
        else if (whichBar <= 8 && whichBar > 4)
        {
            temp = Instantiate(bar[1], new Vector3(transform.position.x, Random.Range(yLowerBound, yUpperBound), transform.position.z), Quaternion.identity);
        }
        else if (whichBar == 9)
        {
            temp = Instantiate(cherryBar[0], new Vector3(transform.position.x, Random.Range(yLowerBound, yUpperBound), transform.position.z), Quaternion.identity);
        }
        else if (whichBar == 10)
        {
            temp = Instantiate(cherryBar[1], new Vector3(transform.position.x, Random.Range(yLowerBound, yUpperBound), transform.position.z), Quaternion.identity);
        }

        temp1 = temp.transform.position.x;
        // Each bar prefab needs at least three children, or GetChild(2) throws.
        temp2 = temp.transform.GetChild(2).transform.position.x;

        // The new bar's collider becomes the reference for the next spawn, so every bar prefab
        // needs a BoxCollider2D.
        firstPlat = temp.GetComponent<BoxCollider2D>();

        createBar = false;
    }
}
