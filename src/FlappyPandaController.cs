/*
 * Makes the panda jump on taps and reports its trigger hits to FlappyPandaManager.
 */
using UnityEngine;


public class FlappyPandaController : MonoBehaviour {
	private Rigidbody2D rigidBody;


	// Use this for initialization
	void Awake () {
	
		rigidBody = GetComponent<Rigidbody2D> ();
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0) && !FlappyPandaManager.getInstance.isGameOver)
		{
			// Vertical speed is set to 5, not added, so rapid taps don't stack.
			rigidBody.velocity = new Vector2 (rigidBody.velocity.x, 5f);
			GameManager.getInstance.PlayEffect(EFFECTS.ROCKETJUMP);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "scoredetector")
		{
			FlappyPandaManager.getInstance.IncrementScore();
			GameManager.getInstance.PlayEffect(EFFECTS.SCORE);
		}
		else if(other.gameObject.tag == "bottomwall")
		{
			FlappyPandaManager.getInstance.hasHitBottom = true;

		}
		else
		{
			// This stops scrolling and jumps, but the game-over panel appears only once the
			// falling panda reaches the bottom wall.
			FlappyPandaManager.getInstance.isGameOver = true;
		}


	}
}
