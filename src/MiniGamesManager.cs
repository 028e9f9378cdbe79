/*
 * Switches between the home view and four mini games chosen by number: 1 balloons, 2 memory, 3
 * flappy panda, 4 running. Starting hides the main UI, pet and home scene and shows that game's
 * objects; exiting reverses this, pays coins for the game, restores the main music, and gives the
 * pet happiness and XP before refreshing the UI. One instance is found lazily through getInstance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGamesManager : MonoBehaviour {

	public GameObject MainUI, BalloonsGame,BalloonUI, Pet, HomeScene,FlappyPanda, FlappyPandaUI,MemoryGame,RunningGame,RunningGameUI;

    private static MiniGamesManager _instance=null;

    public static MiniGamesManager getInstance()
    {
        if (_instance == null)
        {
            // Cached after the first scene search; if none exists, null is returned and the search
            // repeats on the next call.
            _instance = FindObjectOfType<MiniGamesManager>();
        }

        return _instance;
    }

    public void onExitMiniGame(int gindex)
    {
		MainUI.SetActive (true);
		Pet.SetActive (true);
		HomeScene.SetActive (true);
		// Game 3 pays 10 coins and the others 5; an unknown index pays nothing but still restores
		// the home view and the pet bonus below.
		switch (gindex) {
            case 1:
                BalloonUI.SetActive(false);
                BalloonsGame.SetActive(false);
			    SaveManager.getGameData ().myCoins += 5;
            break;
            case 2:
                MemoryGame.SetActive(false);
                SaveManager.getGameData().myCoins += 5;
                break;
		    case 3:
    			FlappyPanda.SetActive(false);
    			FlappyPandaUI.SetActive(false);
		        SaveManager.getGameData ().myCoins += 10;
			break;
            case 4:
                RunningGame.SetActive(false);
                RunningGameUI.SetActive(false);
                SaveManager.getGameData().myCoins += 5;
            break;
        }
			
		GameManager.getInstance.PlayBG (EFFECTS.MAINBG);
        // The coin additions above are not saved themselves; the save inside addHappinessPoints
        // writes them along with the rest of GameData.
        SaveManager.getGameData().myPet.addHappinessPoints(10.0f);
        SaveManager.getGameData().myPet.addXPPoints(5.0f);
        UIManager.getInstance.UpdateUI();


    }

    public void onStartMiniGame(int gindex)
    {
		MainUI.SetActive (false);
		Pet.SetActive (false);
		HomeScene.SetActive (false);


        switch (gindex) {
            case 1:
                BalloonUI.SetActive(true);
                BalloonsGame.SetActive(true);
                GameManager.getInstance.PlayBG(EFFECTS.BALLOONSBG);
                break;
            case 2:
                MemoryGame.SetActive(true);
                break;
            case 3:
			FlappyPanda.SetActive (true);
			FlappyPandaUI.SetActive (true);
                break;
            case 4:
                RunningGame.SetActive(true);
                RunningGameUI.SetActive(true);
                GameManager.getInstance.PlayBG(EFFECTS.BALLOONSBG);
                break;
        }

    }

	public void OnRestartFlappyPanda()
	{
		onStartMiniGame (3);
		FlappyPandaManager.getInstance.startGame ();
		
	}

	public void OnExitFlappyPanda()
	{
		onExitMiniGame (3);
		FlappyPandaManager.getInstance.onExitGame ();
	}

    public void OnRestartBalloonsGame()
    {
        onStartMiniGame(1);
        BallonsGameManager.getInstance().StartBalloonGame();
    }

    public void OnExitBalloonsGame()
    {
        BallonsGameManager.getInstance().ExitBalloonGame();
    }


    void Start () {
		


	}
	


}
