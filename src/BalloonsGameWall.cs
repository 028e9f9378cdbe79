/*
 * Destroys anything entering its trigger and counts it as one missed balloon.
 */
using UnityEngine;

public class BalloonsGameWall : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Destroy (other.gameObject);
		BallonsGameManager.getInstance ().missed++;
	}
}
