/*
 * Destroys everything that enters its trigger and counts each removed "back" or "pole" object in
 * BackSpwanner.collcounter, which makes that spawner add one tile per removal.
 */
using UnityEngine;

public class CollectorScript : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "back" || col.gameObject.tag =="pole")
        {
            BackSpwanner.collcounter++;
        }

        Destroy(col.gameObject);
    }
}
