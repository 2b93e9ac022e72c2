/*
 * Runs one round of play and shares its state through static fields. ScroingScript raises score,
 * GameOverScript sets gameOver, and PlayerMovement waits for gameStarted. Start freezes time and
 * resets the score, then loads the best score for the current mode. If the manual was already
 * dismissed, play starts at once; otherwise the first mouse release unfreezes time and hides the
 * manual 0.2 s later. When gameOver turns true, goShown lets takeTime run only once. After a short
 * delay, DoAf fills in the game-over panel and saves any new best.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    Text scoreText,cherryText;
    [SerializeField]
    GameObject goObject;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Text best;
    [SerializeField]
    private Text onlySc;
    [SerializeField]
    GameObject newSc;
    [SerializeField]
    GameObject scoreTxtObj;
    [SerializeField]
    private GameObject manual;
    [SerializeField]
    Transform forCamPos;
    [SerializeField]
    BoxCollider2D forCamPosCol;
    [SerializeField]
    Transform camPos;
    /// <summary>
    /// Best score for the active mode, read once in Start: "hs" in easy mode, "hsT" otherwise.
    /// </summary>
    private int hs;
    private bool goShown;

    /// <summary>
    /// Reset to 0 in Start; ScroingScript adds one per trigger passed.
    /// </summary>
    public static int score;
    public static bool gameOver;
    public static bool gameStarted;
    

    // Use this for initialization
    void Start()
    {
        Camera cam = Camera.main;
        float height = 2f * cam.orthographicSize;
        float width = height * cam.aspect;
        Vector3 wi = forCamPosCol.bounds.size;
        // Puts the collider's right edge on the view's left edge, assuming the collider is centred
        // on its transform. Example: orthographicSize 5 and aspect 1.6 give a 16-wide view; with
        // camPos.x 0 and a collider 2 wide, x = -8 - 1 = -9.
        forCamPos.transform.position = new Vector3(camPos.position.x - width /2 - wi.x/2, forCamPos.position.y, forCamPos.position.z);
        Time.timeScale = 0;
        score = 0;
        gameOver = false;
        cherryText.text = PlayerPrefs.GetInt(NamingSpaces.cherry).ToString();
        if(PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
        {
            hs = PlayerPrefs.GetInt("hs");
        }
        else
        {
            hs = PlayerPrefs.GetInt("hsT");
        }
        
        if(PlayerPrefs.GetInt(NamingSpaces.manual) == 0)
        {
            manual.SetActive(false);
            gameStarted = true;
            Time.timeScale = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(!gameOver)
        {
            scoreText.text = score.ToString();
        }

        // Time must be unscaled before the coroutine starts, because WaitForSeconds counts scaled
        // time and would never finish at timeScale 0.
        if(Input.GetMouseButtonUp(0) && PlayerPrefs.GetInt(NamingSpaces.manual) == 1)
        {
            Time.timeScale = 1;
            StartCoroutine(disableManual());
        }
        // goShown keeps the game-over sequence from starting again on later frames.
        if(gameOver && !goShown)
        {
            goShown = true;
            StartCoroutine(takeTime());
        }
    }

    IEnumerator takeTime()
    {
        yield return new WaitForSeconds(0.2f);
        goObject.SetActive(true);
        scoreTxtObj.SetActive(false);
        DoAf();

    }
    void DoAf()
    {
        // Strictly greater only, so tying the best score does not count as a new best; the score
        // goes to the leaderboard before it is saved locally.
        if (hs < score)
        {
            PlayServicesAndAdsScript.OnAddScoreToLeaderBorad(score);
            best.text = score.ToString();
            onlySc.text = score.ToString();
            if (PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
            {
                PlayerPrefs.SetInt("hs", score);
            }
            else
            {
                PlayerPrefs.SetInt("hsT", score);
            }
            newSc.SetActive(true);

            anim.Play("go");
        }
        else
        {
            best.text = hs.ToString();
            onlySc.text = score.ToString();
            newSc.SetActive(false);
            anim.Play("go");
        }
    }

    IEnumerator disableManual()
    {
        yield return new WaitForSeconds(0.2f);
        PlayerPrefs.SetInt(NamingSpaces.manual, 0);
        gameStarted = true;
        manual.SetActive(false);
    }

}
