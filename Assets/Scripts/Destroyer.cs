/*
 * Destroys birds, pigs and bricks that enter this trigger; objects with other tags are left alone.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D col)
    {
        var tag = col.gameObject.tag;
       if(tag == "Bird" || tag == "Pig" || tag == "Brick") 
        Destroy(col.gameObject);
    }
}
