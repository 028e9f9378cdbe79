/*
 * Drives the home screen of a pet game: it reads the saved game data from SaveManager, draws
 * coins, health, happiness, level and XP, and dresses the pet's sprite renderers from the saved
 * clothes and colors. Button handlers open one bottom bar at a time, tracked by selectedbar, and
 * onClickBackBtn closes it again. Item handlers preview an item and then either equip it when it
 * is owned or pass its price to the BuyNow button, whose onPurchaseItem event comes back to
 * OnPurchaseItem. Events from ads, toys, food and scene loading are subscribed in OnEnable and
 * removed in OnDisable. Most changes end with UpdateUI redrawing everything from the saved data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GameAnalyticsSDK;

public class UIManager : MonoBehaviour {

	public GameObject nightScene;
	public BathController bathController;

	/// <summary>
	/// Ten color strings chosen by a 1-based color index through petColors[index - 1], so index 1
	/// reads entry 0.
	/// </summary>
	string[] petColors;

	public GameObject ballGame;
	public GameObject ButterFlyGame;
	public GameObject Balloons;
	public GameObject Drums;

	public BuyNow buynowBtn;

	public Text coinsText;
	public Text Level;
	public Image HealthBar,HappinessBar,XP;
	public SpriteRenderer foodSR;
	public Animator PanadAnimator ;

	public SpriteRenderer hairs;
	public SpriteRenderer neckles;
	public SpriteRenderer shoesback;
	public SpriteRenderer shoesleft;
	public SpriteRenderer shoesright;
	public SpriteRenderer sticker;
	public SpriteRenderer tale;
	public SpriteRenderer body;
	public SpriteRenderer leftleg;
	public SpriteRenderer rightleg;
	public SpriteRenderer horn;
	public SpriteRenderer ear;

	public SpriteRenderer mainBG;

	public GameObject backBtn;
	public Animator DefaultBarAnimator;
	public Animator FeedBarAnimator;
	public Animator WashBarAnimator;
	public Animator DecorBarAnimator;
	public Animator GamesBarAnimator;
	public Animator MyPetBarAnimator;

	public ScrollRect MyPetscrollRect;
	public RectTransform CategoryPanel;
	public RectTransform HairsPanel;
	public RectTransform TalesPanel;
	public RectTransform NecklesPanel;
	public RectTransform ShoesPanel;
	public RectTransform StickersPanel;
	public RectTransform ColorsPanel;

	/// <summary>
	/// Static, so the one-toy-at-a-time rule is shared by every UIManager and can be read from
	/// other classes.
	/// </summary>
	public static bool isPlayingMiniGame = false;
	/// <summary>
	/// Set while the eating animation runs, so a second food tap is ignored until doneEating clears
	/// it 6.5 seconds later.
	/// </summary>
	private bool isEating = false;

	private static UIManager _instance = null;
	/// <summary>
	/// Returns the instance that Awake stored; if asked before Awake has run, it falls back to a
	/// scene search with FindObjectOfType and caches the result.
	/// </summary>
	public static UIManager getInstance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<UIManager> ();
			}
			return _instance;
		}
	}
	void Awake(){
		// Setting the singleton here lets later getInstance calls skip the scene search.
		_instance = this;

		petColors = new string[10];
		petColors[0] = "D3A2E5FF";
		petColors[1] = "DDDDDDFF";
		petColors[2] = "FF6366FF";
		petColors[3] = "6EB7FFFF";
		petColors[4] = "6EFFE1FF";
		petColors[5] = "5BFF8CFF";
		petColors[6] = "88D3FFFF";
		petColors[7] = "C1FF6EFF";
		petColors[8] = "F9FF9DFF";
		petColors[9] = "FFDA8AFF";

		Application.targetFrameRate = 60;

		// Any exception from the ad calls is swallowed so the main background track below still
		// starts.
		try{
			AdsManager.getInstance.ShowChartboostInterstitial();
			AdsManager.getInstance.LogCustomEvent("GameStarted", 1f);
		}
		catch (System.Exception){}
		GameManager.getInstance.PlayBG (EFFECTS.MAINBG);
	}
	/// <summary>
	/// Redraws the screen from SaveManager's data: coins, the pet animation through setPetStatus,
	/// the current food item, the room background, the bars, and the saved clothes and colors. The
	/// background comes from selectedRoom, so an unbought room preview is replaced by the saved
	/// room.
	/// </summary>
	public void UpdateUI(){
		coinsText.text = SaveManager.getGameData ().myCoins.ToString ();

		setPetStatus (SaveManager.getGameData ().myPet.getPetStatus ());

		// foodIndex is 1-based: item 2 loads sprite fooditems/item2 and its count from
		// foodItems[1].
		food.setItem (Resources.Load<Sprite> ("fooditems/item" + foodIndex) , SaveManager.getGameData().foodItems[foodIndex-1]);
		mainBG.sprite = Resources.Load<Sprite> ("rooms/bg" + SaveManager.getGameData ().selectedRoom);

		UpdateHealthBars ();

		SaveManager.getGameData ().myClothes.updateMyPonyClothes (hairs,tale,shoesback,shoesleft,shoesright,neckles,sticker);
		SaveManager.getGameData ().myClothes.updateMyPonyColors (body,ear,horn,leftleg,rightleg);
	}

	/// <summary>
	/// Copies the pet stats into the bars; fillAmount works on 0 to 1, so getHealth, getHappiness
	/// and getXp are shown as fractions of a full bar.
	/// </summary>
	void UpdateHealthBars(){
		HealthBar.fillAmount = SaveManager.getGameData ().myPet.getHealth();
		HappinessBar.fillAmount = SaveManager.getGameData ().myPet.getHappiness();
		HealthBar.fillAmount = SaveManager.getGameData ().myPet.getHealth();
		Level.text = SaveManager.getGameData ().myPet.getLevel().ToString();
		XP.fillAmount = SaveManager.getGameData ().myPet.getXp();
	}

	/// <summary>
	/// Only starts the ad; the coins are granted later in OnCompleteRewardedVideo, when AdsManager
	/// raises OnCompleteRewardVideo.
	/// </summary>
	public void OnClickWatchVideo(){
		AdsManager.getInstance.ShowRewarededVideo ();
		AdsManager.getInstance.LogCustomEvent ("onStartVideo", 1f);
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
	}

	/// <summary>
	/// SAD reuses the idle animation; only SLEEPING shows the night scene and switches the
	/// background track to snoring.
	/// </summary>
	void setPetStatus(STATUS state) {
		switch (state) {
		case STATUS.IDLE:
			nightScene.SetActive (false);
			PanadAnimator.Play ("panda_idle");
			break;
		case STATUS.HUNGRY:
			nightScene.SetActive (false);
			PanadAnimator.Play ("panda_hungry");
			break;
		case STATUS.SAD:
			nightScene.SetActive (false);
			PanadAnimator.Play ("panda_idle");
			break;
		case STATUS.SLEEPY:
			nightScene.SetActive (false);
			PanadAnimator.Play ("panda_sleepy");
			break;
		case STATUS.SLEEPING:
			nightScene.SetActive (true);
			PanadAnimator.Play ("panda_sleeping");
			GameManager.getInstance.PlayBG (EFFECTS.SNORING);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Toggles sleep and swaps the background track, then UpdateUI replays the animation that
	/// matches the new status.
	/// </summary>
	public void MakePetSleep(){
		if (SaveManager.getGameData ().myPet.getIsSleeping ()) {
			SaveManager.getGameData ().myPet.setIsSleeping (false);
			GameManager.getInstance.PlayBG (EFFECTS.MAINBG);
		} else {
			GameManager.getInstance.PlayBG (EFFECTS.SNORING);
			SaveManager.getGameData ().myPet.setIsSleeping (true);
		}
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		UpdateUI ();
	}

	void Start () {
	}

	/// <summary>
	/// Handler for ScenesManager.onLoadHomeScene, so the screen is redrawn whenever the home scene
	/// loads.
	/// </summary>
	void onStartHomeScene(){
		UpdateUI ();
	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Each subscription here has a matching removal in OnDisable; a new one needs both, or the
	/// static event keeps calling this object after it is disabled.
	/// </summary>
	void OnEnable() {
		AdsManager.OnCompleteRewardVideo += OnCompleteRewardedVideo;
		HomePanelInitializer.onInitHomePanel += InitHomePanel;
		ToysController.onSelectToy += OnSelectToy;
		FoodItem.onClickFoodItem += OnSelectFoodItem;
		ScenesManager.onLoadHomeScene += onStartHomeScene;

		backBtn.gameObject.SetActive (false);

		BuyNow.onPurchaseItem += OnPurchaseItem;
		// Plays every category bar out, so each enable starts with no category bar open.
		InitHomePanel ();

		// Invoke runs once, so the bars are refreshed a single time 30 seconds after each enable,
		// not every 30 seconds.
		Invoke ("UpdateHealthBars", 30f);
	}

	void OnDisable() {
		AdsManager.OnCompleteRewardVideo -= OnCompleteRewardedVideo;
		HomePanelInitializer.onInitHomePanel -= InitHomePanel;
		ToysController.onSelectToy -= OnSelectToy;
		FoodItem.onClickFoodItem -= OnSelectFoodItem;
		ScenesManager.onLoadHomeScene -= onStartHomeScene;
		BuyNow.onPurchaseItem -= OnPurchaseItem;
	}


	/// <summary>
	/// Reward for a finished video: 100 coins, saved before the redraw so they are already stored
	/// if the game closes right after.
	/// </summary>
	void OnCompleteRewardedVideo(){
		SaveManager.getGameData ().myCoins += 100;
		SaveManager.SaveGameData ();
		UpdateUI ();
	}

	public FoodItem food;
	private bool eyesopened = true;
	int foodIndex = 1;
	/// <summary>
	/// Acts only when the chosen food has a count above zero and no meal is in progress; the item
	/// is consumed at once, and its effects are applied in doneEating after 6.5 seconds.
	/// </summary>
	void OnSelectFoodItem(Food fooditem){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		Debug.Log ("food Item:"+ fooditem.type);
		if(fooditem.count > 0 && !isEating){
			isEating = true;
			SaveManager.getGameData ().ConsumeFoodItem (fooditem.index);
			foodSR.gameObject.SetActive (true);
			foodSR.sprite = Resources.Load<Sprite> ("fooditems/item" + foodIndex);
			PanadAnimator.Play ("panda_eating");
			GameManager.getInstance.PlayEffect (EFFECTS.EATING);
			Invoke ("doneEating", 6.5f);
		}
	}

	/// <summary>
	/// Ends a meal: hides the food sprite, adds 10 health, adds 1 XP only while health is still
	/// below 1 after that, then clears isEating so the next meal can start.
	/// </summary>
	void doneEating(){
		foodSR.gameObject.SetActive (false);
		SaveManager.getGameData ().myPet.addHealthPoints (10);
		if (SaveManager.getGameData ().myPet.getHealth () < 1) {
			SaveManager.getGameData ().myPet.addXPPoints (1);
		}
		isEating = false;
		UpdateUI ();
	}

	/// <summary>
	/// Sets the vertical scroll position for obj. Example: anchorMin.y 0, anchoredPosition.y -500,
	/// sibling 2 of 10 children gives 500 + 0.2 = 500.2, divided by 1000 gives 0.5002, and 1 -
	/// 0.5002 gives 0.4998, which is clamped to 0..1.
	/// </summary>
	public void CenterToItem(RectTransform obj, RectTransform scrollTransform, ScrollRect scroll){
		float distance = (scrollTransform.anchorMin.y - obj.anchoredPosition.y);
		// The cast to float keeps 2/10 from becoming integer 0.
		distance += (float)obj.transform.GetSiblingIndex () / scroll.content.transform.childCount;
		distance /= 1000;
		distance = Mathf.Clamp01(1-distance);
		scroll.verticalNormalizedPosition = distance;
		Debug.Log (distance);
	}



	/// <summary>
	/// The static isPlayingMiniGame flag lets only one toy run at a time; taps while a toy is
	/// active only play the click sound.
	/// </summary>
	void OnSelectToy(int toyindex){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		Debug.Log ("Toy Selected : " + toyindex);
		// Cases 1 to 4 each schedule a reset of the flag here. Each delay is how long that toy
		// stays on screen.
		if (!isPlayingMiniGame) {
			isPlayingMiniGame = true;
			switch (toyindex) {
			case 1:
				ballGame.SetActive (true);
				Invoke ("DisableBall", 24f);
				break;
			case 2:
				ButterFlyGame.SetActive (true);
				Invoke ("DisableButterfly", 24f);
				break;
			case 3:
				Balloons.SetActive (true);
				Invoke ("DisableBallons", 9f);
				break;
			case 4:
				Drums.SetActive (true);
				GameManager.getInstance.PlayEffect (EFFECTS.DRUMS);
				Invoke ("DisableDrums", 3.5f);
				break;
			default:
				break;
			}
		}

	}
	/// <summary>
	/// These four handlers are called by name through Invoke strings in OnSelectToy, so renaming
	/// one stops its toy from ever being hidden.
	/// </summary>
	void DisableBall(){
		ballGame.SetActive (false);
		isPlayingMiniGame = false;
	}
	void DisableDrums(){
		Drums.SetActive (false);
		isPlayingMiniGame = false;
	}
	void DisableButterfly(){
		ButterFlyGame.SetActive (false);
		isPlayingMiniGame = false;
	}
	void DisableBallons(){
		Balloons.SetActive (false);
		isPlayingMiniGame = false;
	}

	/// <summary>
	/// Plays the out animation on all five category bars; HomePanelInitializer.onInitHomePanel also
	/// calls it.
	/// </summary>
	void InitHomePanel(){
		FeedBarAnimator.Play ("bottombar_out");
		WashBarAnimator.Play ("bottombar_out");
		DecorBarAnimator.Play ("bottombar_out");
		GamesBarAnimator.Play ("bottombar_out");
		MyPetBarAnimator.Play ("bottombar_out");
	}
	/// <summary>
	/// Passes the index straight to MiniGamesManager; no isPlayingMiniGame check is made on this
	/// path.
	/// </summary>
	public void OnSelectGame(int gameindex){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		MiniGamesManager.getInstance().onStartMiniGame(gameindex);
	}

	/// <summary>
	/// Direction 1 steps forward and any other value steps back, wrapping through 1..3: forward
	/// from 3 gives 1, back from 1 gives 3.
	/// </summary>
	public void onClickFoodNagivationBtn(int direction){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (direction == 1) {
			foodIndex++;
			if (foodIndex > 3) {
				foodIndex = 1;
			}
		} else {
			foodIndex--;
			if (foodIndex < 1) {
				foodIndex = 3;
			}
		}
		food.setItem (Resources.Load<Sprite> ("fooditems/item" + foodIndex) , SaveManager.getGameData().foodItems[foodIndex-1]);
	}

	/// <summary>
	/// Swaps the default bar for the feed bar and shows the back button; the other bar openers
	/// below follow the same pattern with their own selectedbar value.
	/// </summary>
	public void onClickFeed(){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		selectedbar = 6;
		backBtn.SetActive (true);
		DefaultBarAnimator.Play ("bottombar_out");
		FeedBarAnimator.Play ("bottombar_in");
	}

	/// <summary>
	/// Strips the clothes renderers before the wash bar opens; onClickBackBtn later calls UpdateUI,
	/// which redraws the outfit from the saved clothes.
	/// </summary>
	public void onClickWash(){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		SaveManager.getGameData ().myClothes.removeAllPonyClothes (hairs,tale,shoesback,shoesleft,shoesright,neckles,sticker);
		selectedbar = 1;
		backBtn.SetActive (true);
		DefaultBarAnimator.Play ("bottombar_out");
		WashBarAnimator.Play ("bottombar_in");
	}

	public void onClickDecor(){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		selectedbar = 2;
		backBtn.SetActive (true);
		DefaultBarAnimator.Play ("bottombar_out");
		DecorBarAnimator.Play ("bottombar_in");
	}
	public void onClickGames(){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		selectedbar = 3;
		DefaultBarAnimator.Play ("bottombar_out");
		GamesBarAnimator.Play ("bottombar_in");
		backBtn.SetActive (true);
	}
	public void onClickMyPet(){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		selectedbar = 4;
		DefaultBarAnimator.Play ("bottombar_out");
		backBtn.SetActive (true);
		MyPetBarAnimator.Play ("bottombar_in");
	}

	/// <summary>
	/// Hides the category list and shows the chosen item panel as the scroll content; selectedbar 5
	/// lets the back button return to the list.
	/// </summary>
	public void onSelectCategory(int category){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		selectedbar = 5;
		HairsPanel.gameObject.SetActive (false);
		TalesPanel.gameObject.SetActive (false);
		NecklesPanel.gameObject.SetActive (false);
		ShoesPanel.gameObject.SetActive (false);
		StickersPanel.gameObject.SetActive (false);
		CategoryPanel.gameObject.SetActive (false);
		switch (category) {
		case 1:
			HairsPanel.gameObject.SetActive (true);
			MyPetscrollRect.content = HairsPanel;
			break;
		case 2:
			TalesPanel.gameObject.SetActive (true);
			MyPetscrollRect.content = TalesPanel;
			break;
		case 5:
			NecklesPanel.gameObject.SetActive (true);
			MyPetscrollRect.content = NecklesPanel;
			break;
		case 6:
			ShoesPanel.gameObject.SetActive (true);
			MyPetscrollRect.content = ShoesPanel;
			break;
		case 7:
			StickersPanel.gameObject.SetActive (true);
			MyPetscrollRect.content = StickersPanel;
			break;
		case 8:
			ColorsPanel.gameObject.SetActive (true);
			MyPetscrollRect.content = ColorsPanel;
			break;
		default:
			break;
		}
		backBtn.SetActive (true);
		MyPetBarAnimator.Play ("bottombar_in");
	}

	/// <summary>
	/// Selects food by 1-based index and always offers it at 150 coins, because food is a stock
	/// that can be bought again.
	/// </summary>
	public void onSelectFoodItem(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		this.foodIndex = index;
		food.setItem (Resources.Load<Sprite> ("fooditems/item" + foodIndex) , SaveManager.getGameData().foodItems[foodIndex-1]);
		buynowBtn.gameObject.SetActive (true);
		buynowBtn.setPrice (150,PURCHASEABLEITEM.FOOD,index);
	}

	/// <summary>
	/// -1 hides the buy button. An unowned color is only drawn on the body renderers and priced at
	/// 100; an owned one is stored with setColor and then drawn. Example: index 3 uses
	/// petColors[2].
	/// </summary>
	public void onSelectPonyColor(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			buynowBtn.gameObject.SetActive (false);
		}else if (SaveManager.getGameData ().purchasedColors [index - 1] == -1) {
			SaveManager.getGameData ().myClothes.updateMyPonyColors (petColors[index - 1], body, ear, horn, leftleg, rightleg);
			buynowBtn.gameObject.SetActive (true);
			buynowBtn.setPrice (100, PURCHASEABLEITEM.COLORS, index);
		} else {
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setColor (petColors[index - 1]);
			SaveManager.getGameData ().myClothes.updateMyPonyColors (body, ear, horn, leftleg, rightleg);
		}
	}

	/// <summary>
	/// Item pickers share one rule: -1 removes the item, and any other index is shown as a preview.
	/// The purchased arrays hold -1 for items not yet bought. Only an owned item is written to
	/// myClothes; an unowned one puts its price on the buy button.
	/// </summary>
	public void onSelectHairs(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			hairs.gameObject.SetActive (false);
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setHairs (index);
		} else {
			hairs.gameObject.SetActive (true);
			hairs.sprite = Resources.Load<Sprite> ("hairs/hairs" + index);
			if (SaveManager.getGameData ().purchasedHairs [index - 1] == -1) {
				buynowBtn.gameObject.SetActive (true);
				buynowBtn.setPrice (150, PURCHASEABLEITEM.HAIRS, index);
			} else {
				buynowBtn.gameObject.SetActive (false);
				SaveManager.getGameData ().myClothes.setHairs (index);
			}
		}
	}
	/// <summary>
	/// Same rule as hairs, with sprites from tales/tale plus the index and a price of 250.
	/// </summary>
	public void onSelectTales(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			tale.gameObject.SetActive (false);
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setTales (index);
		} else {
			tale.gameObject.SetActive (true);
			tale.sprite = Resources.Load<Sprite> ("tales/tale" + index);
			if (SaveManager.getGameData ().purchasedTales [index - 1] == -1) {
				buynowBtn.gameObject.SetActive (true);
				buynowBtn.setPrice (250, PURCHASEABLEITEM.TALES, index);
			} else {
				buynowBtn.gameObject.SetActive (false);
				SaveManager.getGameData ().myClothes.setTales (index);
			}
		}
	}
	/// <summary>
	/// Dresses and hats change no renderer here; only the buy button and myClothes are touched.
	/// </summary>
	public void onSelectDresses(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setDress (index);
		} else if (SaveManager.getGameData ().purchasedDress[index-1] == -1) {
			buynowBtn.gameObject.SetActive (true);
			buynowBtn.setPrice (500 , PURCHASEABLEITEM.DRESSES , index);
		} else {
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setDress (index);
		}
	}
	/// <summary>
	/// Stickers load from sticker/sticker plus the index and cost 100.
	/// </summary>
	public void onSelectStickers(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			sticker.gameObject.SetActive (false);
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setSticker (index);
		} else {
			sticker.gameObject.SetActive (true);
			sticker.sprite = Resources.Load<Sprite> ("sticker/sticker" + index);
			if (SaveManager.getGameData ().purchasedStickers [index - 1] == -1) {
				buynowBtn.gameObject.SetActive (true);
				buynowBtn.setPrice (100, PURCHASEABLEITEM.STICKER, index);
			} else {
				buynowBtn.gameObject.SetActive (false);
				SaveManager.getGameData ().myClothes.setSticker (index);
			}
		}
	}
	/// <summary>
	/// Necklace sprites load from neckles/ plus the bare index, and an unowned necklace costs 200.
	/// </summary>
	public void onSelectNeckles(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			neckles.gameObject.SetActive (false);
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setneckles (index);
		} else {
			neckles.gameObject.SetActive (true);
			neckles.sprite = Resources.Load<Sprite> ("neckles/" + index);
			if (SaveManager.getGameData ().purchasedNeckles[index-1] == -1) {
				buynowBtn.gameObject.SetActive (true);
				buynowBtn.setPrice (200, PURCHASEABLEITEM.NECKLES, index);
			} else {
				buynowBtn.gameObject.SetActive (false);
				SaveManager.getGameData ().myClothes.setneckles (index);
			}
		}
	}
	/// <summary>
	/// Uses three renderers. The back foot loads from shoes/backfoot, the left front foot from
	/// shoes/frontfoot, and the right front foot from the same folder with a 0 before the index, so
	/// index 2 loads shoes/frontfoot/02.
	/// </summary>
	public void onSelectShoes(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			shoesback.gameObject.SetActive (false);
			shoesleft.gameObject.SetActive (false);
			shoesright.gameObject.SetActive (false);
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setShoes (index);
		} else {
			shoesback.gameObject.SetActive (true);
			shoesleft.gameObject.SetActive (true);
			shoesright.gameObject.SetActive (true);
			shoesback.sprite = Resources.Load<Sprite> ("shoes/backfoot/" + index);
			shoesleft.sprite = Resources.Load<Sprite> ("shoes/frontfoot/" + index);
			shoesright.sprite = Resources.Load<Sprite> ("shoes/frontfoot/0" + index);
			if (SaveManager.getGameData ().purchasedShoes [index - 1] == -1) {
				buynowBtn.gameObject.SetActive (true);
				buynowBtn.setPrice (150, PURCHASEABLEITEM.SHOES, index);
			} else {
				buynowBtn.gameObject.SetActive (false);
				SaveManager.getGameData ().myClothes.setShoes (index);
			}
		}
	}
	public void onSelecthead(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if (index == -1) {
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setHat (index);
		} else if (SaveManager.getGameData ().purchasedHats [index - 1] == -1) {
			buynowBtn.gameObject.SetActive (true);
			buynowBtn.setPrice (200, PURCHASEABLEITEM.HATS, index);
		} else {
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().myClothes.setHat (index);
		}
	}
	/// <summary>
	/// Rooms have no -1 case: any index previews its background, only an owned room is saved with
	/// selectRoom, and an unowned one costs 250.
	/// </summary>
	public void onSelectDecorItem(int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		mainBG.sprite = Resources.Load<Sprite> ("rooms/bg" + index);
		if (SaveManager.getGameData ().purchasedRooms [index - 1] == -1) {
			buynowBtn.gameObject.SetActive (true);
			buynowBtn.setPrice (250, PURCHASEABLEITEM.ROOM , index);
		} else {
			buynowBtn.gameObject.SetActive (false);
			SaveManager.getGameData ().selectRoom (index);
		}
	}


	/// <summary>
	/// Handles every purchase type. The item is granted and equipped first, then the price is
	/// deducted. With too few coins, nothing changes.
	/// </summary>
	void OnPurchaseItem(int price, PURCHASEABLEITEM type,int index){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		// The balance is checked once, before the switch; the grant and the deductCoins call below
		// both run only after this check passes.
		if (SaveManager.getGameData ().myCoins >= price) {
			switch (type) {
			case PURCHASEABLEITEM.ROOM:
				SaveManager.getGameData ().purchaseRoom (index);
				SaveManager.getGameData ().selectRoom (index);
				break;
			case PURCHASEABLEITEM.ARMS:
				SaveManager.getGameData ().purchaseArm (index);
				SaveManager.getGameData ().myClothes.setArm (index);
				break;
			case PURCHASEABLEITEM.BOTTOMS:
				SaveManager.getGameData ().purchaseBottoms (index);
				SaveManager.getGameData ().myClothes.setBottom (index);
				break;
			case PURCHASEABLEITEM.DRESSES:
				SaveManager.getGameData ().purchaseDress (index);
				SaveManager.getGameData ().myClothes.setDress (index);
				break;
			case PURCHASEABLEITEM.HATS:
				SaveManager.getGameData ().purchaseHat (index);
				SaveManager.getGameData ().myClothes.setHat (index);
				break;
			case PURCHASEABLEITEM.NECKLES:
				SaveManager.getGameData ().purchaseNeckles (index);
				SaveManager.getGameData ().myClothes.setneckles (index);
				break;
			case PURCHASEABLEITEM.SHOES:
				SaveManager.getGameData ().purchaseShoes (index);
				SaveManager.getGameData ().myClothes.setShoes (index);
				break;
			case PURCHASEABLEITEM.STICKER:
				SaveManager.getGameData ().purchaseSticker (index);
				SaveManager.getGameData ().myClothes.setSticker (index);
				break;
			case PURCHASEABLEITEM.HAIRS:
				SaveManager.getGameData ().purchaseHairs (index);
				SaveManager.getGameData ().myClothes.setHairs (index);
				break;
			case PURCHASEABLEITEM.TALES:
				SaveManager.getGameData ().purchaseTales (index);
				SaveManager.getGameData ().myClothes.setTales (index);
				break;
			case PURCHASEABLEITEM.FOOD:
				// Food is a stock rather than an owned item: a purchase adds one to
				// foodItems[index - 1].count, so index 1 raises foodItems[0].
				SaveManager.getGameData ().foodItems [index - 1].count++;
				SaveManager.SaveGameData ();
				break;
			case PURCHASEABLEITEM.COLORS:
				SaveManager.getGameData ().purchaseColor (index);
				SaveManager.getGameData ().myClothes.setColor (petColors[index - 1]);
				SaveManager.SaveGameData ();
				break;
			default:
				break;
			}
			SaveManager.getGameData ().deductCoins (price);
			// The buy button stays visible after a food purchase so more can be bought; other
			// items are owned now and no longer need it.
			if (type != PURCHASEABLEITEM.FOOD) {
				buynowBtn.gameObject.SetActive (false);
			}
			UpdateUI ();
		} else {

		}
	}

	/// <summary>
	/// Which bar is open, for onClickBackBtn: 0 none, 1 wash, 2 decor, 3 games, 4 my pet, 5 an item
	/// panel inside my pet, 6 feed.
	/// </summary>
	int selectedbar ;
	/// <summary>
	/// Always exits the bath, hides the buy button and redraws from the saved data through UpdateUI
	/// before closing the open bar.
	/// </summary>
	public void onClickBackBtn(){
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		bathController.OnExitBath ();
		buynowBtn.gameObject.SetActive (false);
		UpdateUI ();
		// A selectedbar of 0, or any value without a case, closes nothing beyond the steps above.
		switch (selectedbar) {
		case 1:
			WashBarAnimator.Play ("bottombar_out");
			DefaultBarAnimator.Play ("bottombar_in");
			selectedbar = 0;
			backBtn.SetActive (false);
			break;
		case 2:
			DecorBarAnimator.Play ("bottombar_out");
			DefaultBarAnimator.Play ("bottombar_in");
			selectedbar = 0;
			backBtn.SetActive (false);
			break;
		case 3:
			GamesBarAnimator.Play ("bottombar_out");
			DefaultBarAnimator.Play ("bottombar_in");
			selectedbar = 0;
			backBtn.SetActive (false);
			break;
		case 4:
			MyPetBarAnimator.Play ("bottombar_out");
			DefaultBarAnimator.Play ("bottombar_in");
			selectedbar = 0;
			backBtn.SetActive (false);
			break;
		case 6:
			FeedBarAnimator.Play ("bottombar_out");
			DefaultBarAnimator.Play ("bottombar_in");
			selectedbar = 0;
			backBtn.SetActive (false);
			break;
		// Inside an item panel, back returns to the category list and sets selectedbar to 4, so a
		// second back closes the my pet bar.
		case 5:
			HairsPanel.gameObject.SetActive (false);
			TalesPanel.gameObject.SetActive (false);
			NecklesPanel.gameObject.SetActive (false);
			ShoesPanel.gameObject.SetActive (false);
			StickersPanel.gameObject.SetActive (false);
			CategoryPanel.gameObject.SetActive (true);
			ColorsPanel.gameObject.SetActive (false);
			MyPetscrollRect.content = CategoryPanel;
			MyPetBarAnimator.Play ("bottombar_in");
			selectedbar = 4;
			break;
		default:
			break;
		}
	}
}
