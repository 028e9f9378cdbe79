/*
 * Runs a card-matching game over a series of grid levels. Enabling the object subscribes to
 * MyCard.onSelectCard and starts a game a second later. SpawnLevel builds rows and cards from a
 * Level, and setRandomCards gives each card a face ID. onSelectCard pairs taps through
 * lastselectedcard and spends a life per mismatch. Once every card is open, it schedules
 * LoadNextLevel, which awards coins, advances currentLevel and rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MemoryGameManager : MonoBehaviour {


	public GameObject gameUI;
	public GameObject gameOver;
	public Text lvlTxt;
	public Image [] lives;
	public Sprite lifeEmpty;
	public Sprite lifefull;

	public Level [] gameLevels;


	public RectTransform MainPanel,rowPrefab,cellPrefab;
	RectTransform [] levelRows;
	RectTransform [] levelCells;
	private static System.Random rng = new System.Random();
	MyCard lastselectedcard=null;
	bool loadingNextLevel;
	int totalmissed=0;
	bool isGameOver=false;
	/// <summary>
	/// One-based; LoadNextLevel keeps it in 1 to 9, so it indexes gameLevels 0 to 8.
	/// </summary>
	int currentLevel = 1;


	void Start () {
		// Start runs before the one-second StartGame invoke that the first OnEnable schedules, so
		// the levels exist when a game begins.
		InitializeLevels ();

	}

	//LEVEL MANAGEMENT




	public void StartGame()
	{
		lastselectedcard = null;
		showCurrentLevel ();
		isGameOver = false;
		gameOver.SetActive (false);

		totalmissed = 0;

		currentLevel = 1;
		foreach(Image im in lives)
		{
			im.sprite = lifefull;
		}
	SpawnLevel(gameLevels[currentLevel-1]);
	}

	void showCurrentLevel()
	{
		if(currentLevel<10)
		lvlTxt.text = "Level:0"+currentLevel;
		else
			lvlTxt.text = "Level:"+currentLevel;
	}
	public void restartGame()
	{
		isGameOver = false;
		gameOver.SetActive (false);

		showCurrentLevel ();
		totalmissed = 0;
		foreach(Image im in lives)
		{
			im.sprite = lifefull;
		}

		for (int i = 0; i < levelRows.Length; i++) {
			Destroy (levelRows [i].gameObject);
		}

		SpawnLevel(gameLevels[currentLevel-1]);
	}
	public void LoadNextLevel()
	{
		totalmissed = 0;
		isGameOver = false;
		currentLevel++;
	
		// This is checked after the increment. Finishing level 4 makes currentLevel 5 and pays 5
		// coins. Finishing level 9 pays 5 and then wraps to 1. Finishing levels 1 to 3 pays 1.
		if(currentLevel >=5)
		SaveManager.getGameData().myCoins+=5;
		else
			SaveManager.getGameData().myCoins+=1;
		if(currentLevel>9)
		{
			currentLevel =1;
		}

		SaveManager.SaveGameData();
		showCurrentLevel();
		foreach(Image im in lives)
		{
			im.sprite = lifefull;
		}

		for (int i = 0; i < levelRows.Length; i++) {
			Destroy (levelRows [i].gameObject);
		}

		SpawnLevel(gameLevels[currentLevel-1]);
		// Cleared only after the new grid exists, so the all-open check cannot schedule a second
		// load during the two-second wait.
		loadingNextLevel = false;
	}

	// Update is called once per frame
	void Update () {
		
	}

	private void makeGameOver()
    {
		AdsManager.getInstance.ShowAdmobInterstitial();
		isGameOver = true;
		gameOver.SetActive (true);
	}
	void OnEnable()
	{
		gameUI.SetActive(true);
		// Each enable adds one handler and OnDisable removes it, so a tap is handled once.
		MyCard.onSelectCard += onSelectCard;
		Invoke ("StartGame",1.0f);

	}

	void OnDisable()
	{
		MyCard.onSelectCard -= onSelectCard;
		gameOver.SetActive (false);
		QuitMemoryGame();
		foreach(Image im in lives)
		{
			im.sprite = lifefull;
		}
		gameUI.SetActive(false);

	}


	void onSelectCard(MyCard mycard)
	{
	
		if(!mycard.isOpened && !isGameOver)
		{
			// The first card of a try is opened and remembered; a second card with the same cardID
			// is opened and ends the try.
			if(lastselectedcard==null)
			{
				lastselectedcard = mycard;
				mycard.Open();

			}
			else if(lastselectedcard.cardID == mycard.cardID)
			{
				lastselectedcard = null;
				mycard.Open();
			}
			else
			{
				
				mycard.Show();
				// With three life icons, the first two misses empty lives[0] and lives[1]; the
				// third empties lives[2] and ends the game after 0.6 s.
				if(totalmissed < 2)
				{
					lives[totalmissed].sprite = lifeEmpty;
					totalmissed++;
				}
				else 
				{
					lives[totalmissed].sprite = lifeEmpty;
					isGameOver = true;

					Invoke("makeGameOver",0.6f);
				}
				// Hides the remembered first card 0.6 s later and clears it.
				Invoke("HideAllCards",0.6f);

			}

			// Only levelCells are checked, so the transparent filler cells never hold a level
			// back.
			bool allOpened = true;
			for(int i=0;i<levelCells.Length;i++)
			{
				if(levelCells[i].GetComponent<MyCard>().isOpened==false)
				{
					allOpened = false;
					break;
				}
			}

			if(allOpened &&  loadingNextLevel==false)
			{
				loadingNextLevel = true;
				Invoke("LoadNextLevel",2.0f);
			}


		}
	}

	void HideAllCards()
	{
		if(lastselectedcard != null)
		{
			lastselectedcard.Hide ();
			lastselectedcard = null;
		}
	}

	void SpawnLevel(Level level)
	{
		levelCells= new RectTransform[level.totalCells];
		// totalRows must be at least totalCells divided by maxCellsInARow, rounded up, or the cell
		// loop runs past levelRows.
		levelRows = new RectTransform[level.totalRows];


		int cellsLeftInRow = level.maxCellsInARow;
		for(int i=0;i<level.totalRows;i++)
		{
			RectTransform row = Instantiate(rowPrefab);
			levelRows[i] = row;
			row.SetParent(MainPanel,false);
		}
		int rowIndex = 0;

		for (int i = 0; i < level.totalCells; i++)
		{
	
			RectTransform cell = Instantiate (cellPrefab);
			levelCells[i] = cell;
			cell.SetParent (levelRows[rowIndex], false);
			cellsLeftInRow--;
			if(cellsLeftInRow==0)
			{
				cellsLeftInRow = level.maxCellsInARow;
				rowIndex++;
			}

			// Pads a short last row with transparent cells: 8 cells at 3 per row give rows of 3, 3
			// and 2 plus one filler. When the last row fills exactly, rowIndex equals totalRows
			// and no padding is tried.
			if (i == (level.totalCells - 1) && cellsLeftInRow > 0 && rowIndex < level.totalRows) {
				for(int j=0;j<cellsLeftInRow;j++)
				{
					RectTransform filler = Instantiate (cellPrefab);
					filler.SetParent (levelRows[rowIndex], false);
					filler.GetComponent<Image> ().color = new Color (0, 0, 0, 0);

				}
			}
		}

		setRandomCards (level);
	}

	void setRandomCards(Level level)
	{
		// With variations 2 this is the number of pairs, so 8 cells give 4 distinct IDs.
		int totalvariations = level.totalCells / level.variations;

		// IDs come from 1 to 12 and at most 12 can be drawn, so a two-variation level can hold at
		// most 24 cells, the size of the ninth level.
		List<int> randomVari = GenerateRandom (totalvariations, 1, 13);

		int variationIndex = 0;
		for (int i = 0; i < levelCells.Length; i++)
		{
			if (variationIndex >= randomVari.Count)
			{
				variationIndex = 0;
				// After each full pass the same IDs are reshuffled and dealt again, so each ID
				// lands on variations cards.
				randomVari = Shuffle (randomVari);
			}
			levelCells [i].GetComponent<MyCard> ().setCard (randomVari[variationIndex], i);
			variationIndex++;
		}
	}

	public static List<int> Shuffle(List<int> list)
	{
		int n = list.Count;
		while (n > 1)
		{
			n--;
			int k = rng.Next(n + 1);
			int value = list[k];
			list[k] = list[n];
			list[n] = value;
		}

		return list;
	}



	static System.Random random = new System.Random();
	public static List<int> GenerateRandom(int count, int min, int max)
	{
		if (max <= min || count < 0 ||
				// max - min > 0 required to avoid overflow
				(count > max - min && max - min > 0))
		{
			// need to use 64-bit to support big ranges (negative min, positive max)
			throw new ArgumentOutOfRangeException("Range " + min + " to " + max +
					" (" + ((Int64)max - (Int64)min) + " values), or count " + count + " is illegal");
		}

		// generate count random values.
		HashSet<int> candidates = new HashSet<int>();

		// start count values before max, and end at max
		for (int top = max - count; top < max; top++)
		{
			// May strike a duplicate.
			// Need to add +1 to make inclusive generator
			// +1 is safe even for MaxVal max value because top < max
			if (!candidates.Add(random.Next(min, top + 1)))
			{
				// collision, add inclusive max.
				// which could not possibly have been added before.
				candidates.Add(top);
			}
		}

		// load them in to a list
		List<int> result = candidates.ToList();

		// shuffle the results because HashSet has messed
		// with the order, and the algorithm does not produce
		// random-ordered results (e.g. max-1 will never be the first value)
		for (int i = result.Count - 1; i > 0; i--)
		{
			int k = random.Next(i + 1);
			int tmp = result[k];
			result[k] = result[i];
			result[i] = tmp;
		}
		// Each pass adds exactly one new value, so the result holds count distinct numbers from
		// min to max - 1.
		return result;
	}


	void InitializeLevels()
	{
		gameLevels = new Level[30];
		gameLevels [0] = new Level (8,3,3,2);
		gameLevels [1] = new Level (10,4,3,2);
		gameLevels [2] = new Level (12,4,3,2);
		gameLevels [3] = new Level (14,4,4,2);
		gameLevels [4] = new Level (16,4,4,2);
		gameLevels [5] = new Level (18,5,4,2);
		gameLevels [6] = new Level (20,5,4,2);
		gameLevels [7] = new Level (22,5,5,2);
		gameLevels [8] = new Level (24,5,5,2);
		gameLevels [9] = new Level (9,3,3,3);

		
	}

	public void QuitMemoryGame()
	{
		
		currentLevel = 1;
		isGameOver = false;
		// Null until the first level has been spawned.
		if (levelRows == null)
			return;
		for (int i = 0; i < levelRows.Length; i++) {
			Destroy (levelRows [i].gameObject);
		}
	}

}

/// <summary>
/// Grid settings for one memory level; variations is how many cards share each face ID.
/// </summary>
public class Level
{
	public int variations;// max 2 and 3 only
	public int totalCells;
	public int totalRows;
	public int maxCellsInARow;
	public Level(int totalcells,int rows,int cellsinarow,int allowedvari)
	{
		totalCells = totalcells;
		totalRows = rows;
		maxCellsInARow = cellsinarow;
		variations = allowedvari;
	}
}
