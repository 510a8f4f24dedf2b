using UnityEngine;

public class Brick : MonoBehaviour {
    public float Health = 70;
    void OnCollisionEnter2D(Collision2D col)
    {
        // Only moving bodies damage bricks; collisions with static colliders are ignored.
        if (col.gameObject.GetComponent<Rigidbody2D>() == null)
        {
            return;
        }
        // A bird hit always scores 10 and removes the brick, whatever its speed.
        if (col.gameObject.tag == ("Bird"))
        {
            Bird.ScoreCounter += 10;
            AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);

            Destroy(gameObject);
            return;
        }
        // Damage is ten times the speed of the colliding object (faster objects = greater force)
        var strength = col.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude * 10;
        // The sound needs a speed of at least 1. Example: speed 3 deals 30, so three such hits
        // clear 70 health.
        if (strength >= 10f)
        {
            GetComponent<AudioSource>().Play();
        }
        Health -= strength;
        //If our brick is out of health, destroy it.
        if (Health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
