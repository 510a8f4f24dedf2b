using UnityEngine;
using System.Collections;
using Assets.Scripts;
using UnityEngine.UI;
// Require a Rigidbody2D since this class needs to respond to continuous collisions so we can prevent tunneling
[RequireComponent(typeof(Rigidbody2D))]
public class Bird : MonoBehaviour
{
    // Current state of the bird
    public BirdState State
    {
        get;
        private set;
    }
  /// <summary>
  /// Static so Brick can add to it directly; every Bird in the scene shares it.
  /// </summary>
  public static int ScoreCounter;
  public Text Score;

 public static Text HighScore;
  public static int highScore;

    // Use this for initialization
    void Start ()
    {


        // Each run starts from zero; only the saved high score carries over.
        highScore = PlayerPrefs.GetInt("high");
        ScoreCounter = PlayerPrefs.GetInt("score");
        ScoreCounter = 0;
       
        // We keep disabling the trail renderer so it doesn't show up in the scene view
        GetComponent<TrailRenderer>().enabled = false;

        // Make the trail render on top of other sprites
        GetComponent<TrailRenderer>().sortingLayerName = "Foreground";

        // Disable rigidbody physics when we aren't flying in the air
        GetComponent<Rigidbody2D>().isKinematic = true;

        // Use the larger collider radius while the bird is waiting to be thrown
        GetComponent<CircleCollider2D>().radius = Constants.BirdColliderRadiusBig;

        // Set state as before thrown
        State = BirdState.BeforeThrown;
    }

    // Update is called once per frame
    void Update ()
    {
        // Saves a new high score as soon as the current score passes it, not only when the run
        // ends.
        if (ScoreCounter > highScore)
        {
            highScore = ScoreCounter;
            PlayerPrefs.SetInt("high", highScore);
            print("work 1");
        }
        // Written every frame so another scene can read the latest score.
        PlayerPrefs.SetInt("currentscore", ScoreCounter);
        Score.text = string.Empty + ScoreCounter.ToString();
        print(highScore);


    }

    /// <summary>
    /// The speed check runs in physics steps; Constants.MinVelocity sets the threshold.
    /// </summary>
    void FixedUpdate()
    {
        // Once the bird has been thrown
        if (State == BirdState.Thrown)
        {
            // If its velocity is really small
            if (GetComponent<Rigidbody2D>().velocity.sqrMagnitude <= Constants.MinVelocity)
            {
                // Start the death sequence coroutine
                StartCoroutine(DestroyAfter(2));
            }
        }
    }



    // Called by the SlingShot to inform the bird that it has been thrown
    public void OnThrow()
    {

        GetComponent<AudioSource>().Play();
        // Show the trail behind the bird as it flies
        GetComponent<TrailRenderer>().enabled = true;

        // Enable rigidbody physics when it is thrown
        GetComponent<Rigidbody2D>().isKinematic = false;

        // Reduce the circle collider's radius back to normal again
        GetComponent<CircleCollider2D>().radius = Constants.BirdColliderRadiusNormal;

        // Set our internal state to indicate we've been thrown
        State = BirdState.Thrown;
    }

    // Coroutine that fires after a delay and destroys the gameobject
    private IEnumerator DestroyAfter(float seconds)
    {
        // WaitForSeconds counts scaled game time, so setting timeScale to zero also holds the
        // removal.
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
    }
}
