using UnityEngine;

public class Coins : MonoBehaviour {

	Vector3 origPos;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame

	void Update () {
		// The x axis turns two degrees per second, but z turns a fixed two degrees every frame.
		transform.Rotate(new Vector3(Time.deltaTime*2,0,2));
	}

	public void coinCollected(Transform player)
	{
	}

	void detachTextGO(Transform player)
	{
	}
	

}
