/*
 * Activates only the characters whose stored flag is 1: chObjs[0] follows key "char1", chObjs[1]
 * follows "char2", and so on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForActiveCharcterScript : MonoBehaviour
{
    [SerializeField]
    private GameObject[] chObjs;   

    void Start () {
		for(int i =1; i<=chObjs.Length;i++)
        {
            if(PlayerPrefs.GetInt("char"+i)==1)
            {
                chObjs[i-1].SetActive(true);
            }
            else
            {
                chObjs[i - 1].SetActive(false);
            }
        }       
    }
}
