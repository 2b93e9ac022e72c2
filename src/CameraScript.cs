/*
 * Pans the camera to the right. While cameraMove is set, Update starts a coroutine that sets
 * cameraOk. While cameraOk holds, each frame eases the camera toward a point 0.3 units further
 * right, with y and z taken from offset. While cameraOk is false, cameraMove is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraScript : MonoBehaviour
{

    [SerializeField]
    private Vector3 offset;
    [SerializeField]
    private float speed;

    public static bool cameraMove;

    public static float xPos;

    public static bool cameraOk;

    public bool forFstTime;

    // Use this for initialization
    void Start()
    {
        cameraMove = true;
        cameraOk = false;

        forFstTime = true;
    }

    void Update()
    {
        if (cameraMove)
        {
            // Start sets cameraMove, so the first Update launches one coroutine and then clears
            // cameraMove, because cameraOk is still false in that frame.
            StartCoroutine(aSecond());
        }

        if (cameraOk == true)
        {
            Vector3 targetPos = new Vector3(transform.position.x +0.3f, offset.y, offset.z);
            // Lerping a fixed 0.3 gap by speed times deltaTime moves about 0.3·speed·deltaTime per
            // frame, for example 0.01 units at speed 2 and 60 frames per second.
            Vector3 smoothPos = Vector3.Lerp(transform.position, targetPos, speed * Time.deltaTime);
            transform.position = smoothPos;
        }

        if (cameraOk == false)
        {
            cameraMove = false;
        }
    }

    IEnumerator aSecond()
    {

        // The one-second wait applies only when forFstTime is false; Start sets it to true.
        if (forFstTime)
        {
            yield return new WaitForSeconds(0f);
        }
        else
        {
            yield return new WaitForSeconds(1.0f);
        }


        cameraOk = true;
    }
}
