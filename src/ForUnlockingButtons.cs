/*
 * Click handler for one character slot, whose behaviour depends on whether the slot is unlocked.
 * While the slot is locked, a click spends cherries from PlayerPrefs to unlock it: it sets
 * "ch"+num to 1, and HerosPanel reads that key to restore the look. Once unlocked, a click selects
 * this character: it sets "char"+num to 1, clears every other "char" key and loads MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ForUnlockingButtons : MonoBehaviour
{
    [SerializeField]
    int cherryRequired;
    [SerializeField]
    Image mImage;
    [SerializeField]
    Sprite chSprite;
    [SerializeField]
    Text text;
    [SerializeField]
    GameObject[] chObjs;
    [SerializeField]
    int num;

    int chAvail;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnCickUnloackingButton()
    {
        // The sprite is the unlocked test, so any sprite other than chSprite counts as locked.
        if(mImage.sprite != chSprite)
        {
            chAvail = PlayerPrefs.GetInt(NamingSpaces.cherry);
            // Example: cherryRequired 10 with 12 stored unlocks and leaves 2; with 9 stored
            // nothing changes.
            if(cherryRequired <= chAvail)
            {
                mImage.sprite = chSprite;
                text.text = string.Empty;
                PlayerPrefs.SetInt("ch" + num, 1);
                chAvail -= cherryRequired;
                PlayerPrefs.SetInt(NamingSpaces.cherry, chAvail);
            }
        }
        else
        {
            // i runs from 1 to Length so it matches num and the key numbering; a num outside that
            // range hides every object and sets every key to 0.
            for(int i = 1;i<=chObjs.Length; i++)
            {
                if(num == i)
                {
                    chObjs[i - 1].SetActive(true);
                    PlayerPrefs.SetInt("char" + i, 1);
                }
                else
                {
                    chObjs[i - 1].SetActive(false);
                    PlayerPrefs.SetInt("char" + i, 0);
                }
            }
            SceneManager.LoadScene("MainMenu");
        }
    }

}
