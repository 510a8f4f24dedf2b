/*
 * Sets the camera's orthographic size at start for two aspect ratios rounded to hundredths: 0.6
 * gets 5, and 9:16 (0.5625, rounded to 0.56) gets 4.6.
 */
using UnityEngine;

public class CameraFixAspectRatio : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        var camera = GetComponent<Camera>();
        float aspectRatio = Mathf.Round(camera.aspect * 100f) / 100f;
        if (aspectRatio == 0.6f)
            camera.orthographicSize = 5f;
        else if (aspectRatio == 0.56f)
            camera.orthographicSize = 4.6f;
    }
}
