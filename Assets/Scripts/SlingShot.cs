using UnityEngine;
using Assets.Scripts;

/// <summary>
/// Holds the bird at this object's position until the player presses on it, pulls and lets go.
/// </summary>
public class SlingShot : MonoBehaviour
{
    // Read by CameraMove, which pans only while the slingshot is idle
    public SlingShotState slingshotState;
    public Bird BirdToThrow;

    // How far the bird can be pulled from the rest point
    public float MaxPullDistance = 1.5f;

    // Throw speed for each unit of pull
    public float ThrowSpeed = 10f;

    // Update is called once per frame
    void Update()
    {
        Vector2 rest = transform.position;
        switch (slingshotState)
        {
            case SlingShotState.Idle:
                // Only a press on the waiting bird starts a pull
                if (BirdToThrow != null && Input.GetMouseButtonDown(0)
                    && BirdToThrow.GetComponent<CircleCollider2D>().OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
                {
                    slingshotState = SlingShotState.UserPulling;
                }
                break;
            case SlingShotState.UserPulling:
                if (Input.GetMouseButton(0))
                {
                    // The bird follows the pointer, but no further than MaxPullDistance
                    Vector2 pull = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - rest;
                    if (pull.magnitude > MaxPullDistance)
                        pull = pull.normalized * MaxPullDistance;
                    BirdToThrow.transform.position = rest + pull;
                }
                else
                {
                    // Thrown from where it is back through the rest point, faster the further it was pulled
                    var velocity = (rest - (Vector2)BirdToThrow.transform.position) * ThrowSpeed;
                    BirdToThrow.OnThrow();
                    BirdToThrow.GetComponent<Rigidbody2D>().velocity = velocity;
                    slingshotState = SlingShotState.BirdFlying;
                }
                break;
            case SlingShotState.BirdFlying:
                if (BirdToThrow == null)
                    slingshotState = SlingShotState.Idle;
                break;
        }
    }
}
