/*
 * Plays every game sound through one AudioSource. PlayBG swaps the source's main clip for a
 * background track, while PlayEffect and PlayUIEffect layer one-shot clips over it. Other scripts
 * reach it through getInstance, which searches the scene if Awake has not yet stored the instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public AudioClip gameUI,glitter,eating,snoring,MainBg,drums,popBalloon,balloonsBG,
	rocketJump,rocketExplosion,score,flip,jump;
	private AudioSource audioSource;
	static GameManager _instance=null;
	public static GameManager getInstance
	{

		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType<GameManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		audioSource = GetComponent<AudioSource> ();
	}

	public void PlayBG(EFFECTS effect)
	{
		// The current clip is stopped before the swap so only one background track runs; NONE just
		// stops it, and values without a case leave it untouched.
		switch(effect)
		{
		case EFFECTS.SNORING:
			audioSource.Stop ();
			audioSource.clip = snoring;
			audioSource.Play();

			break;


		case EFFECTS.MAINBG:
			audioSource.Stop ();
			audioSource.clip = MainBg;
			audioSource.Play();
			break;

		case EFFECTS.BALLOONSBG:
			audioSource.Stop ();
			audioSource.clip = balloonsBG;
			audioSource.Play();
			break;

		case EFFECTS.NONE:

			audioSource.Stop();
			break;

		}
	}



	public void PlayEffect(EFFECTS effect)
	{
		// GAMEOVER and values without a case play nothing.
		switch(effect)
		{

		case EFFECTS.UI:
			audioSource.PlayOneShot (gameUI);

			break;

		case EFFECTS.GLITTER:
			audioSource.PlayOneShot (glitter);

			break;

		case EFFECTS.EATING:
			audioSource.PlayOneShot (eating);

			break;

		case EFFECTS.DRUMS:
			audioSource.PlayOneShot (drums);

			break;

		case EFFECTS.POPBALLOON:
			audioSource.PlayOneShot (popBalloon);

			break;


		case EFFECTS.ROCKETEXPLOSION:
			audioSource.PlayOneShot (rocketExplosion);

			break;

		case EFFECTS.ROCKETJUMP:
			audioSource.PlayOneShot (rocketJump);

			break;

		case EFFECTS.SCORE:
			audioSource.PlayOneShot (score);

			break;
		case EFFECTS.FLIP:
			audioSource.PlayOneShot (flip);

			break;
		case EFFECTS.JUMP:
			audioSource.PlayOneShot (jump);

			break;
		case EFFECTS.GAMEOVER:

			break;
		}
	}

	public  void PlayUIEffect()
	{
		audioSource.PlayOneShot (gameUI);
	}
}
