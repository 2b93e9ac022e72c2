/*
 * Start-of-scene setup. It opens the rating panel and resets the count when the stored count is at
 * least 5 and rating is still enabled. On first run it writes the default settings. It then labels
 * the current difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForFirstTime : MonoBehaviour
{
    [SerializeField]
    private Text toughText;

    [SerializeField]
    GameObject ratingPanel;

    // Use this for initialization
    void Start()
    {
        // Drawn on every start but stored only on first run, as the first ad threshold of 3 to 6.
        int temp = Random.Range(3, 7);

        //for rating panel
        if (PlayerPrefs.GetInt(NamingSpaces.showRat) >= 5 && PlayerPrefs.GetInt(NamingSpaces.isREnabled) == 1)
        {
            ratingPanel.SetActive(true);
            PlayerPrefs.SetInt(NamingSpaces.showRat, 0);
        }


        // GetInt returns 0 for a missing key, so this branch runs until forFirst has been written
        // as 1.
        if (PlayerPrefs.GetInt(NamingSpaces.forFirst) == 0)
        {
            PlayerPrefs.SetInt(NamingSpaces.char1, 1);
            PlayerPrefs.SetInt(NamingSpaces.ch1, 1);
            PlayerPrefs.SetInt(NamingSpaces.forFirst, 1);
            PlayerPrefs.SetInt(NamingSpaces.soundOn, 1);
            PlayerPrefs.SetInt(NamingSpaces.manual, 1);
            PlayerPrefs.SetInt(NamingSpaces.easyMode, 1);
            PlayerPrefs.SetInt(NamingSpaces.isREnabled, 1);
            PlayerPrefs.SetInt(NamingSpaces.ARandon, temp);
            PlayerPrefs.SetInt(NamingSpaces.nAds, 0);
        }

        // Runs after the defaults are written, so a first run shows easy mode.
        toughText.text = PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1 ? "In Easy Mode" : "In Tough Mode";

    }
    void Update()
    {

    }
}
