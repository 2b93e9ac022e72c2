/*
 * Keeps its object alive across scenes, activates Play Games as the Social platform and starts
 * sign-in. The static helpers then use Social: one opens the leaderboard UI, and the other reports
 * a score to the easy or tough board chosen by the easyMode pref. Both do nothing unless the user
 * is authenticated, so any call made before sign-in completes is dropped. Results are only logged.
 * GameManager calls the score helper when a new best is reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Play Games ids; ReportScore receives the easy or tough leaderboard id depending on the mode.
/// </summary>
public static class GPGSIds
{
    public const string achievement_jump_hero_achievement = "ACHIEVEMENT_ID_PLACEHOLDER";

    public const string leaderboard_easy_board = "LEADERBOARD_EASY_ID_PLACEHOLDER";

    public const string leaderboard_tough_board = "LEADERBOARD_TOUGH_ID_PLACEHOLDER";
}

public class PlayServicesAndAdsScript : MonoBehaviour
{
    

    // Use this for initialization

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    void Start()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate comes before LogIn so that Social.localUser is the Play Games user.
        PlayGamesPlatform.Activate();
        LogIn();
    }

    public static void OnShowLeaderBoard()
    {
        if(Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }

    public static void OnAddScoreToLeaderBorad(int score)
    {
        if(Social.localUser.authenticated)
        {
            if(PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
            {
                Social.ReportScore(score, GPGSIds.leaderboard_easy_board, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                });
            }
            else if(PlayerPrefs.GetInt(NamingSpaces.easyMode) == 0)
            {
                Social.ReportScore(score, GPGSIds.leaderboard_tough_board, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                });
            }
            
        }
        
    }

    public void LogIn()
    {
        // Authentication is asynchronous; the callback runs later with the outcome.
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Debug.Log("Login Sucess");
            }
            else
            {
                Debug.Log("Login failed");
            }
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
