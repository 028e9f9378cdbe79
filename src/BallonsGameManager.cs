/*
 * Runs the balloon round by spawning balloon prefabs at random spawn points on a self-rescheduling
 * timer. It keeps the score shown in the UI and counts balloons that escape. The third miss sets
 * isGameOver, which stops spawning and makes every live balloon destroy itself, and credits the
 * score as coins.
 */
using UnityEngine;
using UnityEngine.UI;
public class BallonsGameManager : MonoBehaviour
{
    static BallonsGameManager _instance=null;
    public GameObject GameOver;
    public GameObject BalloonGame;
    public GameObject BalloonGameUI;
    public Transform[] ballonsPrefabs;
    public Text scoreTXT;
    private int missedBalloons;
    private int score;
    public Transform[] spawnPoints;
    public bool isGameOver;
    
    public int missed
    {
        get
        {
            return missedBalloons;
        }
        set
        {

            missedBalloons = value;
            // The count resets to 0 on reaching 3. The GameOver.activeSelf check keeps coins from
            // being added again if the count reaches 3 while the panel is still showing.
            if(missedBalloons >= 3) 
            {
                isGameOver = true;
				missedBalloons = 0;
				if (!GameOver.activeSelf)
				{
					GameOver.SetActive(true);
					SaveManager.getGameData().myCoins+=score;
					SaveManager.SaveGameData();
					AdsManager.getInstance.ShowAdmobInterstitial();
				}
            }
        }
    }
	public int myScore
    {
		get
        {
			return score;
		}
		set
        {
			score = value;
			scoreTXT.text = score.ToString();
		}

	}

	public static BallonsGameManager getInstance()
    {
		if(_instance==null)
        {
			_instance = FindObjectOfType<BallonsGameManager>();
		}
		return _instance;
	}

	void OnEnable()
	{
		StartBalloonGame ();

	}

	void Awake()
	{
		_instance = this;

	}	

	public void StartBalloonGame()
    {
        GameOver.SetActive(false);
        isGameOver = false;
        myScore = 0;
        BalloonGameUI.SetActive(true);
        missed = 0;
        // Cancels any pending SpawnABalloon so that a restart doesn't run two spawn chains.
        CancelInvoke();
        SpawnABalloon();
    }

	void SpawnABalloon()
    {
		// Integer Random.Range excludes its upper bound, so both indices stay inside non-empty
		// arrays; the float range for the next delay includes both ends.
		int index = Random.Range (0,ballonsPrefabs.Length);
		int spawnIndex = Random.Range (0,spawnPoints.Length);
		Instantiate (ballonsPrefabs [index],spawnPoints[spawnIndex].position,Quaternion.identity);

		// A balloon is still placed on the call that finds the round over; only the rescheduling
		// is skipped, which ends the chain.
		if (!isGameOver)
		{
			Invoke ("SpawnABalloon", Random.Range (0.1f, 2.0f));

		}
	}

    public void ExitBalloonGame()
    {
        // Ends the round, so the balloons left destroy themselves and no more spawn.
        isGameOver = true;
        GameOver.SetActive(false);
        BalloonGame.SetActive(false);
        BalloonGameUI.SetActive(false);
		MiniGamesManager.getInstance ().onExitMiniGame (1);
    }
}
