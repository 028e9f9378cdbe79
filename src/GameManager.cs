using UnityEngine;

/// <summary>
/// One AudioSource carries both the looping background track and every one-shot effect.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public AudioClip gameUI,glitter,eating,snoring,MainBg,drums,popBalloon,balloonsBG,
	rocketJump,rocketExplosion,score,flip,jump;
	private AudioSource aS;
	static GameManager _instance=null;
	/// <summary>
	/// Falls back to a scene search when accessed before Awake has run.
	/// </summary>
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
		aS = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Swaps the background track, and NONE just stops it. Stop on the shared source also cuts
	/// one-shot effects that are still playing.
	/// </summary>
	public void PlayBG(EFFECTS effect)
	{
		switch(effect)
		{
		case EFFECTS.SNORING:
			aS.Stop ();
			aS.clip = snoring;
			aS.Play();

			break;


		case EFFECTS.MAINBG:
			aS.Stop ();
			aS.clip = MainBg;
			aS.Play();
			break;

		case EFFECTS.BALLOONSBG:
			aS.Stop ();
			aS.clip = balloonsBG;
			aS.Play();
			break;

		case EFFECTS.NONE:

			aS.Stop();
			break;

		}
	}



	/// <summary>
	/// One-shots layer over the background track. GAMEOVER and unlisted effects play nothing.
	/// </summary>
	public void PlayEffect(EFFECTS effect)
	{
		switch(effect)
		{

		case EFFECTS.UI:
			aS.PlayOneShot (gameUI);

			break;

		case EFFECTS.GLITTER:
			aS.PlayOneShot (glitter);

			break;

		case EFFECTS.EATING:
			aS.PlayOneShot (eating);

			break;

		case EFFECTS.DRUMS:
			aS.PlayOneShot (drums);

			break;

		case EFFECTS.POPBALLOON:
			aS.PlayOneShot (popBalloon);

			break;


		case EFFECTS.ROCKETEXPLOSION:
			aS.PlayOneShot (rocketExplosion);

			break;

		case EFFECTS.ROCKETJUMP:
			aS.PlayOneShot (rocketJump);

			break;

		case EFFECTS.SCORE:
			aS.PlayOneShot (score);

			break;
		case EFFECTS.FLIP:
			aS.PlayOneShot (flip);

			break;
		case EFFECTS.JUMP:
			aS.PlayOneShot (jump);

			break;
		case EFFECTS.GAMEOVER:

			break;
		}
	}

	public  void PlayUIEffect()
	{
		aS.PlayOneShot (gameUI);
	}
}
