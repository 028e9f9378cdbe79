/*
 * Runs the endless-runner mini game: LateUpdate scrolls two background sprites and any active
 * hurdles left at GameSpeed, moving each background behind the other when it reaches leftWall and
 * scoring a point for each hurdle that does. Hurdles come from a fixed pool, activated one at a
 * time by a self-rescheduling SpawnHurdles timer. RunningPandaController sets isGameOver on
 * collision; the next LateUpdate freezes the panda, shows the game-over panel, adds the score to
 * coins, saves and shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
public class PandaRunManager : MonoBehaviour
{
    public GameObject gameOver;
    public Transform myPanda;
    public Vector2 pandaPosition;
    public Text scoreTxt;

    public Animator pandaAnimator;
    public Transform spawnPoint;
    public Transform[] Hurdles;
    public Transform BG1, BG2;
    SpriteRenderer bg1sr, bg2sr;
    public Transform leftWall;
    float GameSpeed = 3;
    int mScore=0;
    public bool isGameOver=false;
    static PandaRunManager _instance=null;

    /// <summary>
    /// Awake overwrites _instance with this object, so the scene search only runs if getInstance is
    /// read before Awake.
    /// </summary>
    public static PandaRunManager getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PandaRunManager>();
            }

            return _instance;
            
        }

    }

    void Awake()
    {
        // Starting position that each start or restart puts the panda back to.
        pandaPosition = myPanda.position;
        _instance = this;

    }

    void Start()
    {
        

    }

    void OnEnable()
    {
        bg1sr = BG1.GetComponent<SpriteRenderer>();
        bg2sr = BG2.GetComponent<SpriteRenderer>();

        BG1.localPosition = new Vector2(0, BG1.localPosition.y);
        // Places BG2 1.2 sprite widths right of BG1, e.g. a 10-unit sprite puts it at x 12; the
        // same spacing is used whenever either one wraps.
        BG2.localPosition = new Vector2(bg1sr.sprite.bounds.size.x * 1.2f, BG1.localPosition.y);

        startGame();

    }

    void startGame()
    {

        mScore = 0;
        scoreTxt.text = mScore.ToString();
        // Stops any pending SpawnHurdles chain from a previous run, so re-enabling does not start
        // a second spawn loop.
        CancelInvoke();
        isGameOver = false;
        gameOver.SetActive(false);
        pandaAnimator.enabled = true;
        myPanda.position = pandaPosition;

        for (int i = 0; i < Hurdles.Length; i++)
            Hurdles[i].gameObject.SetActive(false);
        // The first hurdle appears after 5 seconds; SpawnHurdles then reschedules itself every 2.
        Invoke("SpawnHurdles", 5);
    }

    public void restartGame()
    {
        mScore = 0;
        scoreTxt.text = mScore.ToString();
        CancelInvoke();
        isGameOver = false;
        gameOver.SetActive(false);
        pandaAnimator.enabled = true;
        myPanda.position = pandaPosition;

        for (int i = 0; i < Hurdles.Length; i++)
            Hurdles[i].gameObject.SetActive(false);
        Invoke("SpawnHurdles", 5);
    }

    void LateUpdate()
    {
        if (!isGameOver)// not game over
        {

            

                    BG1.localPosition = new Vector2(BG1.localPosition.x - GameSpeed * Time.deltaTime, BG1.localPosition.y);
                    BG2.localPosition = new Vector2(BG2.localPosition.x - GameSpeed * Time.deltaTime, BG2.localPosition.y);

                    if (BG1.localPosition.x <= leftWall.localPosition.x)
                    {

                        BG1.localPosition = new Vector2(BG2.localPosition.x + bg1sr.sprite.bounds.size.x * 1.2f, BG1.localPosition.y);

                    }

                    if (BG2.localPosition.x <= leftWall.localPosition.x)
                    {

                        BG2.localPosition = new Vector2(BG1.localPosition.x + bg2sr.sprite.bounds.size.x * 1.2f, BG2.localPosition.y);

                    }
                    for (int i = 0; i < Hurdles.Length; i++)
                    {
                        if (Hurdles[i].gameObject.activeSelf)
                        {

                            Hurdles[i].localPosition = new Vector2(Hurdles[i].localPosition.x - GameSpeed * Time.deltaTime, Hurdles[i].localPosition.y);

                            // A hurdle reaching leftWall has been passed, so it scores one point
                            // and returns to the pool.
                            if (Hurdles[i].localPosition.x <= leftWall.localPosition.x)
                            {
                        mScore++;
                        scoreTxt.text = mScore.ToString();
                                Hurdles[i].gameObject.SetActive(false);
                            }
                        }
                    }

            if (!this.pandaAnimator.enabled)
                this.pandaAnimator.enabled = true;

                }
        else
        {

            pandaAnimator.enabled = false;
            
           // The panel's active state works as a latch, so coins, save and ad happen once per run.
           if(!gameOver.activeSelf)
            {
                gameOver.SetActive(true);
                GameManager.getInstance.PlayEffect(EFFECTS.ROCKETEXPLOSION);
                SaveManager.getGameData().myCoins += mScore;
                SaveManager.SaveGameData() ;
                AdsManager.getInstance.ShowAdmobInterstitial();

            }

        }

    }

    void SpawnHurdles()
    {

        for (int i = 0; i < Hurdles.Length; i++)
        {
            // Takes the first inactive hurdle; if all are active, nothing spawns this round but
            // the timer still reschedules.
            if (!Hurdles[i].gameObject.activeSelf)
            {
                Hurdles[i].position = new Vector2(spawnPoint.position.x, Hurdles[i].position.y);
                Hurdles[i].gameObject.SetActive(true);
                break;
            }
        }

        Invoke("SpawnHurdles", 2);

    }


}
