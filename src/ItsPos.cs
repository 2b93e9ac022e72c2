using UnityEngine;

public class ItsPos : MonoBehaviour
{
    [SerializeField]
    Transform cameraPos;

    // Use this for initialization
    void Start()
    {
        // Takes the camera's x and y but always sets z to 0.
        gameObject.transform.position = new Vector3(cameraPos.position.x, cameraPos.position.y, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
