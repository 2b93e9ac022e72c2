/*
 * Hero selection panel. Start restores the look of unlocked slots: for each i whose "ch"+i key is
 * 1, it swaps in the unlocked sprite, hides the cherry cost and clears the label. Each frame it
 * shows the cherry count and the current mode. While the panel is active, a press that hits
 * nothing, or hits a collider not tagged heroPaneltag, returns to MainMenu, so tapping outside the
 * panel closes it. btn, sprites and cherries are parallel arrays; sprites and cherries need at
 * least btn.Length entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HerosPanel : MonoBehaviour
{
    
    [SerializeField]
    private Text cherryText;
    [SerializeField]
    Image[] btn;
    [SerializeField]
    Sprite[] sprites;
    [SerializeField]
    GameObject[] cherries;
    [SerializeField]
    Transform hPanel;
    [SerializeField]
    private Text toughText;

    string ch = "ch";

    // Use this for initialization
    void Start()
    {
        for(int i=1;i<=btn.Length;i++)
        {
            if(PlayerPrefs.GetInt(ch+i) == 1)
            {
                btn[i-1].sprite = sprites[i-1];
                cherries[i - 1].SetActive(false);
                btn[i - 1].transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        cherryText.text = PlayerPrefs.GetInt(NamingSpaces.cherry).ToString();
        if(Input.GetMouseButtonDown(0))
        {
            if(hPanel.gameObject.activeSelf)
            {
                Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A zero direction makes the raycast test only the point under the pointer.
                Vector2 direction = Vector2.zero;
                RaycastHit2D hit = Physics2D.Raycast(pos, direction);
                if (hit.collider == null || hit.collider.tag != NamingSpaces.heroPaneltag)
                {
                    SceneManager.LoadScene("MainMenu");
                }
            }
        }

        // Values other than 0 or 1 leave the label as it was.
        if(PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
        {
            toughText.text = "In Easy Mode";
        }
        else if (PlayerPrefs.GetInt(NamingSpaces.easyMode) == 0)
        {
            toughText.text = "In Tough Mode";
        }
    }
}
