/*
 * Score trigger: on player contact it plays a sound if sound is on, adds a point, signals the
 * camera to move and a new bar to spawn, then disables itself so it counts once.
 */
using UnityEngine;

public class ScroingScript : MonoBehaviour
{
    [SerializeField]
    private AudioSource score;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
            {
                score.Play();
            }
            GameManager.score++;
            CameraScript.cameraMove = true;
            BarSpwanner.createBar = true;
            gameObject.SetActive(false);
        }
    }
}
