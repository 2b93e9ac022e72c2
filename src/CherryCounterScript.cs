/*
 * Counts cherries: on colliding with an object tagged "ch", it adds one to the stored cherry
 * total, shows the new total in the label and destroys the cherry.
 */
using UnityEngine;
using UnityEngine.UI;

public class CherryCounterScript : MonoBehaviour
{
    [SerializeField]
    private Text cherryText;

    private int prevValue;
    

    void OnCollisionEnter2D(Collision2D col)
    {        
        if (col.gameObject.tag == "ch")
        {
            
            // The total is read from PlayerPrefs on each hit, so it carries across scenes;
            // prevValue keeps nothing between hits.
            prevValue = PlayerPrefs.GetInt(NamingSpaces.cherry);
            prevValue++;
            PlayerPrefs.SetInt(NamingSpaces.cherry, prevValue);
            cherryText.text = prevValue.ToString();
            Destroy(col.gameObject);
        }
    }

    
}
