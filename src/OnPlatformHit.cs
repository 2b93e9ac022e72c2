/*
 * When the player touches this platform, it restores the grounded jump, clears the double jump and
 * queues the land animation.
 */
using UnityEngine;

public class OnPlatformHit : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            PlayerMovement.playLand = true;
            PlayerMovement.jump = true;
            PlayerMovement.doubleJump = false;
        }
    }
}
