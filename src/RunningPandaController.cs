/*
 * Makes the running panda jump on a click while grounded and the game is running, setting an
 * upward velocity and playing the jump animation and sound; touching an object tagged hurdle ends
 * the game through PandaRunManager.
 */
using UnityEngine;

public class RunningPandaController : MonoBehaviour {

	Rigidbody2D rigidBody;
	Animator pandaAnimator;
    bool isGrounded = true;


    void Awake()
    {
        rigidBody=GetComponent<Rigidbody2D>();
        pandaAnimator=GetComponent<Animator>();
    }

	void Update () {

        
        // Grounded means at or below the fixed floor height.
        if (transform.localPosition.y <= -2.538f)
        {
            isGrounded = true;
        }
        else
            isGrounded = false;

        if (Input.GetMouseButtonDown(0) && isGrounded && !PandaRunManager.getInstance.isGameOver)
        {
            rigidBody.velocity = new Vector2(0, 6.5f);
            pandaAnimator.Play("pony_jump_anim");
            GameManager.getInstance.PlayEffect(EFFECTS.JUMP);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.tag == "hurdle")
        {

            PandaRunManager.getInstance.isGameOver = true;
     
        }

    }
}
