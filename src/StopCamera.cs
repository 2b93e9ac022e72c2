/*
 * When this object meets an object tagged stopCam, it stops CameraScript's movement flags and
 * disables that marker.
 */
using UnityEngine;

public class StopCamera : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "stopCam")
        {
            CameraScript.cameraOk = false;
            CameraScript.cameraMove = false;
            col.gameObject.SetActive(false);
        }
    }
}
