/*
 * Runs the flappy round. Two background sprites scroll left and leapfrog each other, a fixed pool
 * of hurdle transforms is reused, and a timer activates one hurdle every 3 seconds.
 * FlappyPandaController sets isGameOver and hasHitBottom. Hitting the bottom ends the round with a
 * sound, an ad and the score credited as coins. Enabling the object calls startGame, which uses
 * the panda start position that Awake records.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlappyPandaManager : MonoBehaviour {

	public Text scoreTxt;
	private int mScore;
	public GameObject gameOver;

	public GameObject panda;

	public Transform BG1;
	public Transform BG2;

	private SpriteRenderer bg1sr;
	private SpriteRenderer bg2sr;
	public Transform leftWall;
	public Transform[] Hurdles;
	public Transform spawnPoint;
	private Vector2 pandaInitialPosition;

	public bool hasHitBottom;
	public bool isGameOver=true;

	static FlappyPandaManager _instance=null;
	float GameSpeed = 2.0f;


	public static FlappyPandaManager getInstance
	{

		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType<FlappyPandaManager>();
			}
			return _instance;
		}
	}
	// Use this for initialization
	void Awake () {
		mScore = 0;
		gameOver.SetActive(false);
		_instance = this;
		panda.SetActive (false);
		pandaInitialPosition = panda.transform.localPosition;
		bg1sr = BG1.GetComponent<SpriteRenderer> ();
		bg2sr = BG2.GetComponent<SpriteRenderer> ();
		BG1.localPosition = new Vector2 (0, BG1.localPosition.y);
		// BG2 starts 1.2 sprite widths to the right of BG1 at x 0; with a sprite 10 units wide it
		// sits at x 12.
		BG2.localPosition= new Vector2 (bg1sr.sprite.bounds.size.x*1.2f, BG1.localPosition.y);
		foreach(Transform t in Hurdles)
		{
			t.gameObject.SetActive (false);


		}

	scoreTxt.text = mScore.ToString();
	}

	void Start()
	{
		
	}

	void OnEnable()
	{
		startGame ();
	}

	public void IncrementScore()
	{
		mScore++;
		scoreTxt.text = mScore.ToString ();
	}

	public void startGame()
	{
		hasHitBottom = false;
		CancelInvoke ();
		foreach (Transform t in Hurdles) {
			t.gameObject.SetActive (false);


		}

		mScore = 0;
		scoreTxt.text = mScore.ToString ();
		gameOver.SetActive (false);
		panda.SetActive (true);
		panda.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		panda.transform.localPosition = pandaInitialPosition;
		isGameOver = false;



		Invoke ("SpawnHurdle", 1.0f);
	}
    public void onExitGame()
    {
        CancelInvoke();
        gameObject.SetActive(false);
    }

	void FixedUpdate () {
		if (!isGameOver) {
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so everything scrolls
			// GameSpeed, 2 units, per second.
			BG1.localPosition = new Vector2(BG1.localPosition.x-GameSpeed*Time.deltaTime,BG1.localPosition.y);
			BG2.localPosition = new Vector2(BG2.localPosition.x-GameSpeed*Time.deltaTime,BG2.localPosition.y);

			if(BG1.localPosition.x <= leftWall.localPosition.x)
			{
				// Once past the left wall, a background jumps to the same 1.2-width gap behind the
				// other, so the pair loops without end.
				BG1.localPosition= new Vector2 (BG2.localPosition.x + bg1sr.sprite.bounds.size.x*1.2f, BG1.localPosition.y);
			}

			if(BG2.localPosition.x <= leftWall.localPosition.x)
			{
				BG2.localPosition= new Vector2 (BG1.localPosition.x + bg2sr.sprite.bounds.size.x*1.2f, BG2.localPosition.y);
			}

			foreach(Transform t in Hurdles)
			{
				if(t.gameObject.activeSelf)
				{
					t.localPosition = new Vector2(t.localPosition.x-GameSpeed*Time.deltaTime,t.localPosition.y);
					if(t.localPosition.x <= leftWall.localPosition.x)
					{
						t.gameObject.SetActive(false);
					}
				}
			}
		}

		// This check sits outside the scrolling block, so it still ends the round after another
		// hit has already stopped scrolling; the panel check credits coins only once.
		if (hasHitBottom) {
			isGameOver = true;
				if (!gameOver.activeSelf) {
				GameManager.getInstance.PlayEffect(EFFECTS.ROCKETEXPLOSION);
					AdsManager.getInstance.ShowAdmobInterstitial();
					SaveManager.getGameData().myCoins+=mScore;
					SaveManager.SaveGameData();

					gameOver.SetActive (true);
				}

		}

	}


		void SpawnHurdle()
	{
		foreach(Transform t in Hurdles)
		{
			// Takes the first idle hurdle. If all hurdles are on screen this call spawns nothing,
			// yet the timer still re-arms until CancelInvoke.
			if(t.gameObject.activeSelf == false)
			{
				t.gameObject.SetActive(true);
				t.localPosition = spawnPoint.localPosition;
				break;
			}

		}

		Invoke ("SpawnHurdle", 3.0f);
	}




}
