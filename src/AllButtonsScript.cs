/*
 * Button handlers for the menus. Several of them play the click sound when the stored sound flag
 * is 1, then load a scene, open a panel or link, toggle a stored setting, or send a score to the
 * leaderboard. Restart and home share an ad gate: once the stored ad counter reaches the stored
 * threshold, a video ad is shown. Its result callback then draws a new threshold, zeroes the
 * counter and loads the scene chosen through applicationStatus. Settings are kept in PlayerPrefs
 * under keys from NamingSpaces.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AllButtonsScript : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private GameObject hPanel;
    [SerializeField]
    AudioSource bs;
    [SerializeField]
    Text toughText;
    [SerializeField]
    GameObject ratingPanel;

    /// <summary>
    /// Set just before showVideoAds so resetValues knows which scene to load when the ad ends; any
    /// value other than 1, including the default 0, loads SampleScene.
    /// </summary>
    int applicationStatus;  //1:MainMenu 2:SampleScene

    // Use this for initialization
    private void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
    }

    void showVideoAds()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("video", options);
    }

    void resetValues()
    {
        // The integer overload of Random.Range excludes the upper bound, so the new threshold is 3
        // to 6, and the counter restarts from 0 below it.
        PlayerPrefs.SetInt(NamingSpaces.ARandon, Random.Range(3, 7));
        PlayerPrefs.SetInt(NamingSpaces.nAds, 0);
        if (applicationStatus == 1)
        {
            SceneManager.LoadScene("MainMenu");
        }
        else
        {
            SceneManager.LoadScene("SampleScene");
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Skipped, Failed and Finished all run the same reset and scene load, so the player still
        // moves on when the ad fails to play.
        switch (result)
        {
            case ShowResult.Skipped:
                resetValues();
                break;
            case ShowResult.Failed:
                resetValues();
                break;
            case ShowResult.Finished:
                resetValues();
                break;
        }
    }

    public void rateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jumphero");
        // Clearing this flag stops ForFirstTime from opening the rating panel on later starts.
        PlayerPrefs.SetInt(NamingSpaces.isREnabled, 0);
        ratingPanel.SetActive(false);
    }
    public void showPrivacy()
    {
        Application.OpenURL("https://policy.example/");
    }
    public void alreadyRated()
    {
        // Same effect as rateUs without opening the store page: the rating flag is cleared and the
        // panel closes.
        PlayerPrefs.SetInt(NamingSpaces.isREnabled, 0);
        ratingPanel.SetActive(false);
    }
    /// <summary>
    /// Closes the panel but leaves the rating flag set, so the panel can return the next time
    /// ForFirstTime's count check passes.
    /// </summary>
    public void goRating()
    {
        ratingPanel.SetActive(false);
    }
    public void restartGame()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
        {
            bs.Play();
        }

        // Once nAds reaches the stored threshold the video ad plays first and resetValues reloads
        // SampleScene; otherwise SampleScene reloads directly.
        if (PlayerPrefs.GetInt(NamingSpaces.nAds) >= PlayerPrefs.GetInt(NamingSpaces.ARandon))
        {
            applicationStatus = 2;
            showVideoAds();
        }
        else
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
    public void goHome()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
        {
            bs.Play();
        }
        // Same gate as restartGame, but the ad path records 1 so resetValues loads MainMenu after
        // the ad.
        if (PlayerPrefs.GetInt(NamingSpaces.nAds) >= PlayerPrefs.GetInt(NamingSpaces.ARandon))
        {
            applicationStatus = 1;
            showVideoAds();
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    public void playgame()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
        {
            bs.Play();
        }
        SceneManager.LoadScene("SampleScene");
    }

    public void leaderBoard()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
        {
            bs.Play();
        }

        // Easy mode submits the score stored under "hs", otherwise the one under "hsT", before the
        // leaderboard is shown.
        if (PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
        {
            PlayServicesAndAdsScript.OnAddScoreToLeaderBorad(PlayerPrefs.GetInt("hs"));
        }
        else
        {
            PlayServicesAndAdsScript.OnAddScoreToLeaderBorad(PlayerPrefs.GetInt("hsT"));
        }

        PlayServicesAndAdsScript.OnShowLeaderBoard();
    }

    public void heroPanel()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
        {
            bs.Play();
        }

        hPanel.SetActive(true);
        anim.Play("hPanelCome");
    }

    public void enableDisableTough()
    {
        // Flips the stored difficulty flag and updates the label; a missing key reads as 0, so a
        // press with no stored value switches to easy mode.
        if (PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
        {
            PlayerPrefs.SetInt(NamingSpaces.easyMode, 0);
            toughText.text = "In Tough Mode";
        }
        else
        {
            PlayerPrefs.SetInt(NamingSpaces.easyMode, 1);
            toughText.text = "In Easy Mode";
        }
    }

    public void onOffSound()
    {
        // Turning sound off is silent, while turning it on plays the click first; a stored value
        // other than 0 or 1 is left unchanged.
        if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
        {
            PlayerPrefs.SetInt(NamingSpaces.soundOn, 0);
        }
        else if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 0)
        {
            bs.Play();
            PlayerPrefs.SetInt(NamingSpaces.soundOn, 1);
        }
    }
}
