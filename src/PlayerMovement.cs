/*
 * Charge-and-release jump for the player, idle until GameManager.gameStarted. While the button is
 * held and a jump is available, incrementalBar sweeps up and down between 0 and about 61 by 1.3
 * per frame and drives the power slider. On release, the character's jump animation plays, a force
 * based on the charge is applied and the charge resets. Jump permission lives in static flags:
 * jump is the grounded jump and doubleJump an extra one granted only in easy mode. OnPlatformHit
 * restores jump on landing and sets playLand, so the next Update plays the landing animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField]
    Text score;
    [SerializeField]
    Rigidbody2D player;
    [SerializeField]
    Slider powerBar;
    [SerializeField]
    Animator anim;

    float incrementalBar;
    /// <summary>
    /// True while the charge is rising; counterPos is true while it falls.
    /// </summary>
    bool counterNegPos;
    bool counterPos;
    float powerCounter;
    public static bool playLand;
    public static bool playerIdle;
    public static bool jump;
    public static bool doubleJump;

    bool isCharacter2;

    // Use this for initialization
    void Start()
    {
        incrementalBar = 0;
        powerCounter = 0;
        playLand = false;
        playerIdle = true;
        isCharacter2 = true;
        jump = true;
        doubleJump = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.gameStarted)
        {
            if (Input.GetMouseButton(0))
            {
                if (jump || doubleJump)
                {
                    // Direction flips: above 60 it starts falling, at or below 0 it starts rising.
                    // Example: from 0, after 47 frames the bar reaches 61.1 and turns back down.
                    if (incrementalBar > 60)
                    {
                        counterNegPos = false;
                        counterPos = true;
                    }
                    else if (incrementalBar <= 0)
                    {
                        counterPos = false;
                        counterNegPos = true;
                    }

                    if (counterNegPos)
                    {
                        incrementalBar = incrementalBar + 1.3f;
                        powerCounter = powerCounter + incrementalBar;
                        // This works out to (previous + bar - 2) / 100, so the slider stays near
                        // bar/100. Example: first frame (0 + 1.3 - 2) / 100 = -0.007; at bar 60
                        // with previous 0.58, (0.58 + 58) / 100 ≈ 0.586.
                        powerCounter = (powerCounter - 2) / 100;
                        powerBar.value = powerCounter;
                    }

                    else if (counterPos)
                    {
                        incrementalBar = incrementalBar - 1.3f;
                        powerCounter = powerCounter + incrementalBar;
                        powerCounter = (powerCounter - 2) / 100;
                        powerBar.value = powerCounter;
                    }
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (jump || doubleJump)
                {
                    jumpAnim();
                    // Example: a charge of 30 gives a force of (25, 45), and a charge of 0 gives
                    // (-5, 15). The force is applied at the next physics step, so zeroing the
                    // velocity afterwards means each jump starts from rest.
                    player.AddForce(new Vector2(incrementalBar - 5, incrementalBar + 15));
                    player.velocity = new Vector2(0, 0);
                }
            }


            // The charge resets only after it has been used for the force; resetting it earlier
            // would make every jump (-5, 15).
            if (Input.GetMouseButtonUp(0))
            {
                incrementalBar = 0;
                powerCounter = 0;
                powerBar.value = 0;
            }


            // The first release consumes the grounded jump and, in easy mode only, grants one
            // more; the next release clears that extra jump.
            if (Input.GetMouseButtonUp(0))
            {
                if (jump)
                {
                    jump = false;
                    if (PlayerPrefs.GetInt(NamingSpaces.easyMode) == 1)
                    {
                        doubleJump = true;
                    }                    
                }
                else
                {
                    doubleJump = false;
                }
            }

            if (playLand)
            {
                landAnim();
                playLand = false;
            }
        }
    }

    /// <summary>
    /// Plays the animation for the first of char1 to char4 set to 1; if none is set, no animation
    /// plays. landAnim follows the same order.
    /// </summary>
    void jumpAnim()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.char1) == 1)
        {
            anim.Play("jump");
        }
        else if(PlayerPrefs.GetInt(NamingSpaces.char2) == 1)
        {
            anim.Play("char2Jump");
        }
        else if(PlayerPrefs.GetInt(NamingSpaces.char3) == 1)
        {
            anim.Play("char3Jump");
        }
        else if(PlayerPrefs.GetInt(NamingSpaces.char4) == 1)
        {
            anim.Play("char4Jump");
        }
    }
    void landAnim()
    {
        if (PlayerPrefs.GetInt(NamingSpaces.char1) == 1)
        {
            anim.Play("land1");
        }
        else if (PlayerPrefs.GetInt(NamingSpaces.char2) == 1)
        {
            anim.Play("char2Land");
        }
        else if (PlayerPrefs.GetInt(NamingSpaces.char3) == 1)
        {
            anim.Play("char3Land");
        }
        else if (PlayerPrefs.GetInt(NamingSpaces.char4) == 1)
        {
            anim.Play("char4Land");
        }
    }
}
