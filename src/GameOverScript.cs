using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour
{
    [SerializeField]
    AudioSource dead;

    /// <summary>
    /// Kill zone. On contact with the player it sets gameOver, raises the showRat and nAds counters
    /// by one and destroys the player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            if (PlayerPrefs.GetInt(NamingSpaces.soundOn) == 1)
            {
                dead.Play();
            }
            GameManager.gameOver = true;
            PlayerPrefs.SetInt(NamingSpaces.showRat, PlayerPrefs.GetInt(NamingSpaces.showRat) + 1);
            PlayerPrefs.SetInt(NamingSpaces.nAds, PlayerPrefs.GetInt(NamingSpaces.nAds) + 1);
            Destroy(col.gameObject);
        }
    }
}
