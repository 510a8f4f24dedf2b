/*
 * Pans the camera by mouse drag while the slingshot is idle and the game is playing, moving it
 * opposite the pointer within fixed x and y limits.
 */
using UnityEngine;
using Assets.Scripts;

public class CameraMove : MonoBehaviour {
	private Vector3 previousPosition = Vector3.zero;
	
	float timeDragStarted; public SlingShot SlingShot;
	
	float dragSpeed = 0.01f;
	
	// Update is called once per frame
	void Update () {
		
        if (SlingShot.slingshotState == SlingShotState.Idle && GameManager.CurrentGameState == GameState.Playing)
        {
            // Each press resets the drag speed to zero, so panning eases in rather than jumping.
            if (Input.GetMouseButtonDown(0)) {
                // This timestamp makes the drag branch wait 0.05 seconds, so short taps do not
                // pan.
                timeDragStarted = Time.time;
                dragSpeed = 0f;
                previousPosition = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0) && (Time.time - timeDragStarted > 0.05f))
            {
                var newPosition = Input.mousePosition;

                var x = (previousPosition.x - newPosition.x) * dragSpeed;
                var y = (previousPosition.y - newPosition.y) * dragSpeed;

                var newX = Mathf.Clamp(transform.position.x + x, 0, 13.36336f);
                var newY = Mathf.Clamp(transform.position.y + y, 0, 2.715f);

                transform.position = new Vector3(newX, newY, transform.position.z);
                previousPosition = newPosition;

                // Speed grows by 0.002 per dragged frame until it reaches about 0.1, which takes
                // roughly fifty frames.
                if (dragSpeed < 0.1f) {
                    dragSpeed += 0.002f;
                }
            }
        }
    }
}
