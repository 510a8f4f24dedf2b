using UnityEngine;

/// <summary>
/// Acts only with exactly two touches; one touch or three and more do nothing.
/// </summary>
public class CameraPinchToZoom : MonoBehaviour {
    /// <summary>
    /// Added to fieldOfView, in degrees, per pixel of pinch change.
    /// </summary>
    public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
    /// <summary>
    /// Added to orthographicSize, in world units, per pixel of pinch change.
    /// </summary>
    public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.

    void Update()
    {
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;



            // The change is in screen pixels, so the same finger motion zooms further on
            // higher-resolution screens.
            if (GetComponent<Camera>().orthographic)
            {
                // ... change the orthographic size based on the change in distance between the touches.
                GetComponent<Camera>().orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

                // Keep the orthographic size between 0.1 and 3.
                GetComponent<Camera>().orthographicSize = Mathf.Clamp( GetComponent<Camera>().orthographicSize, 0.1f, 3f);

            }
            else
            {
                // Otherwise change the field of view based on the change in distance between the touches.
                GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                // Clamp the field of view to make sure it's between 0 and 180.
                GetComponent<Camera>().fieldOfView = Mathf.Clamp( GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);
            }
        }
    }
}
