/*
 * Moves one balloon upward each physics step and pops balloons under new touches. A pop plays a
 * sound, steps through the pop sprites in a coroutine, then adds one to BallonsGameManager's score
 * and destroys the balloon. When that manager reports game over, the balloon destroys itself
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ballon : MonoBehaviour
{
	public float bSpeed;
	SpriteRenderer sr;
	bool hasPoped;
	public Sprite[] popAnimSheet;
	// Use this for initialization
	void Awake ()
    {
		sr = GetComponent<SpriteRenderer>();
		// World units risen per FixedUpdate, picked once per balloon so balloons climb at
		// different rates.
		bSpeed = Random.Range(0.05f, 0.13f);
	}
	
	void FixedUpdate ()
    {
		if (hasPoped==false && BallonsGameManager.getInstance().isGameOver==false)
        {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + bSpeed, transform.localPosition.z);
		}
        else if(BallonsGameManager.getInstance().isGameOver == true)
        {
            // This also catches a balloon still playing its pop frames, so a pop cut off by game
            // over never reaches RemoveBallon and adds no score.
            Destroy(gameObject);
        }
	}

    void Update()
    {

        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                // Construct a ray from the current touch coordinates
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), -Vector2.up);
                if (hit.collider != null)
                {
                    if (hit.collider.tag == "balloon")
                    {

                        hit.collider.gameObject.GetComponent<Ballon>().PopBalloon();
                    }
                }

            }
        }
    }
    public void PopBalloon()
    {
        // Every balloon runs the touch loop in Update, so one touch can reach the same balloon
        // more than once; this flag turns the later calls into no-ops.
        if (!hasPoped)
        {
            GameManager.getInstance.PlayEffect(EFFECTS.POPBALLOON);
            hasPoped = true;
			StartCoroutine (popTheBallon ());

        }
    }

    IEnumerator popTheBallon()
    {
		for(int i=0;i<popAnimSheet.Length;i++)
		{
			sr.sprite = popAnimSheet[i];
			yield return new WaitForSeconds(0.05f);
		}

		// With four sprites the balloon is removed about 0.25 s after the pop: four 0.05 s waits
		// plus this delay.
		Invoke ("RemoveBallon", 0.05f);
	}

	void RemoveBallon()
    {
		BallonsGameManager.getInstance ().myScore++;
        Destroy(gameObject);
    }

}
