/*
 * Tests each feature by driving the game through a harness rather than calling game code directly.
 * Game.Start builds the scene and returns its log; it can take a callback that runs before home
 * appears, or a save folder. Game.Do runs text commands such as "click Type.Method arg", "wait",
 * "drag" and "tap", and returns what they logged. Tests read results from Game.Data, Game.UI and
 * Engine.Live, and search the log for music, sound and ad lines. Every test calls Game.Start
 * first, and the saved-progress test calls it twice with one folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each through the scene the start builds and the commands it takes.
/// </summary>
public class JobTests
{
    [Fact]
    public void SplashForTwoSecondsThenHomeWithPetCoinsLevelAndBars()
    {
        // scenes is only assigned inside the callback, so the asserts after Start depend on
        // beforeHome having run during Start.
        ScenesManager scenes = null;
        Game.Start(beforeHome: () =>
        {
            // Running 1.9 seconds stays just short of two, so the logo UI must still be up and
            // neither home nor the pet shown.
            Engine.Run(1.9f);
            scenes = Game.Find<ScenesManager>();
            Assert.True(scenes.LogoSceneUI.activeSelf);
            Assert.False(scenes.HomeSceneUI.activeSelf || scenes.myPanda.activeSelf);
        });
        // Once Start returns, the logo is gone and home, its UI and the pet are all showing.
        Assert.False(scenes.LogoScene.activeSelf || scenes.LogoSceneUI.activeSelf);
        Assert.True(scenes.HomeScene.activeSelf && scenes.HomeSceneUI.activeSelf && scenes.myPanda.activeSelf);
        // These are the starting values: 200 coins, level 1, health and happiness bars at 0.1 and
        // an empty XP bar.
        Assert.Equal("200", Game.UI.coinsText.text);
        Assert.Equal("1", Game.UI.Level.text);
        Assert.Equal(0.1f, Game.UI.HealthBar.fillAmount, 3);
        Assert.Equal(0.1f, Game.UI.HappinessBar.fillAmount, 3);
        Assert.Equal(0f, Game.UI.XP.fillAmount);
    }

    [Fact]
    public void AnimationAndBarsFollowThePetsStatus()
    {
        Game.Start();
        // A fresh pet is shown hungry, and ten health points are enough to make it idle.
        Assert.Equal("panda_hungry", Game.UI.PanadAnimator.state);
        Game.Data.myPet.addHealthPoints(10);
        Game.UI.UpdateUI();
        Assert.Equal("panda_idle", Game.UI.PanadAnimator.state);
        // The asserts expect each point to add 0.01 to a bar: health goes 0.1 + 10 × 0.01 = 0.2,
        // and happiness 0.1 + 20 × 0.01 = 0.3.
        Assert.Equal(0.2f, Game.UI.HealthBar.fillAmount, 3);
        Game.Data.myPet.addHappinessPoints(20);
        Game.UI.UpdateUI();
        Assert.Equal("panda_idle", Game.UI.PanadAnimator.state);
        Assert.Equal(0.3f, Game.UI.HappinessBar.fillAmount, 3);
        // The night scene must be off before sleep is tested, so the later sleepy state is not
        // mistaken for sleeping.
        Assert.False(Game.UI.nightScene.activeSelf);
        // Two days awake leave the pet sleepy, at no less than zero, so 40 minutes' sleep rests it.
        FieldInfo since = typeof(MyPet).GetField("sleepinessStartTime", BindingFlags.NonPublic | BindingFlags.Instance);
        // The field is private, so it is set through reflection; two clicks put the pet to sleep
        // and wake it again.
        since.SetValue(Game.Data.myPet, DateTime.Now.AddDays(-2));
        Game.Do("click UIManager.MakePetSleep", "click UIManager.MakePetSleep");
        Assert.Equal("panda_sleepy", Game.UI.PanadAnimator.state);
        // This click puts the pet back to sleep, so the 40-minute start time set next is read on
        // waking.
        Game.Do("click UIManager.MakePetSleep");
        since.SetValue(Game.Data.myPet, DateTime.Now.AddMinutes(-40));
        Game.Do("click UIManager.MakePetSleep");
        Assert.Equal("panda_idle", Game.UI.PanadAnimator.state);
    }

    [Fact]
    public void FeedingUsesOneFoodAndGivesHealthAfterEating()
    {
        Game.Start();
        // Opens the feed bar, moves to food page 1 and clicks the food shown there, which is
        // foodItems[1].
        Game.Do("click UIManager.onClickFeed", "click UIManager.onClickFoodNagivationBtn 1", "click FoodItem.OnClickFood");
        // Clicking uses one food at once, before eating ends.
        Assert.Equal(4, Game.Data.foodItems[1].count);
        // Index 1 shows the item2 sprite, so sprite numbers run one above the list index.
        Assert.Equal("fooditems/item2", Game.UI.foodSR.sprite.name);
        Assert.Equal("panda_eating", Game.UI.PanadAnimator.state);
        // Waiting 6.4 and then 0.1 more pins the end of eating between those times, since the food
        // is shown before the second wait and hidden after it.
        Game.Do("wait 6.4");
        Assert.True(Game.UI.foodSR.gameObject.activeSelf);
        Game.Do("wait 0.1");
        Assert.False(Game.UI.foodSR.gameObject.activeSelf);
        // Health rises from 0.1 to 0.2 only now that eating is over.
        Assert.Equal(0.2f, Game.UI.HealthBar.fillAmount, 3);
        Assert.Equal("4", Game.UI.food.Count.text);
    }

    [Fact]
    public void BuyingFoodCostsCoinsAndTooFewCoinsChangeNothing()
    {
        Game.Start();
        // Selecting item 3 buys into foodItems[2], one below the number clicked.
        Game.Do("click UIManager.onClickFeed", "click UIManager.onSelectFoodItem 3");
        Assert.Equal("150", Game.UI.buynowBtn.pricetxt.text);
        Game.Do("click BuyNow.onClickBuy");
        // 200 − 150 leaves 50 coins, and the bought food adds to the item's count.
        Assert.Equal(50, Game.Data.myCoins);
        Assert.Equal(6, Game.Data.foodItems[2].count);
        Assert.Equal("50", Game.UI.coinsText.text);
        // With 50 coins against a price of 150, a second buy changes neither coins nor count.
        Game.Do("click BuyNow.onClickBuy");
        Assert.Equal(50, Game.Data.myCoins);
        Assert.Equal(6, Game.Data.foodItems[2].count);
    }

    [Fact]
    public void ThePetSleepsAndWakes()
    {
        Game.Start();
        // MakePetSleep toggles sleep: the first click starts it and shows the night scene.
        string output = Game.Do("click UIManager.MakePetSleep");
        Assert.True(Game.Data.myPet.getIsSleeping());
        Assert.True(Game.UI.nightScene.activeSelf);
        Assert.Equal("panda_sleeping", Game.UI.PanadAnimator.state);
        Assert.Contains("[music] snoring", output);
        // The second click wakes the pet, and with no health added it is hungry again.
        output = Game.Do("click UIManager.MakePetSleep");
        Assert.False(Game.Data.myPet.getIsSleeping());
        Assert.False(Game.UI.nightScene.activeSelf);
        Assert.Equal("panda_hungry", Game.UI.PanadAnimator.state);
        Assert.Contains("[music] MainBg", output);
    }

    [Fact]
    public void ADirtyPetIsSoapedThenShoweredClean()
    {
        // The pet is dirtied before home shows, so the bath starts with dirt and only soap is
        // offered.
        Game.Start(beforeHome: () => Game.Data.myPet.isDirty = true);
        BathController bath = Game.UI.bathController;
        Game.Do("click UIManager.onClickWash");
        Assert.True(bath.soapBtn.interactable && bath.bodyDirt.activeSelf);
        Assert.False(bath.showerBtn.interactable);
        Game.Do("click BathController.OnSelectBathItem 1");
        // Short strokes reach the face alone; soaping it past full needs no more showering.
        Scrub(15, 100);
        // Nine long scrubs leave soaping unfinished and the tenth ends it, so the short strokes
        // did not count toward it.
        Scrub(9);
        Assert.True(bath.Soap.gameObject.activeSelf);
        Scrub(1);
        // Finishing soaping hides the soap, disables its button and clears the body dirt, and only
        // then is the shower enabled.
        Assert.False(bath.Soap.gameObject.activeSelf || bath.soapBtn.interactable || bath.bodyDirt.activeSelf);
        Assert.True(bath.showerBtn.interactable);
        Game.Do("click BathController.OnSelectBathItem 2");
        // Showering follows the same rule: short strokes first, then nine long scrubs keep the pet
        // dirty and the tenth cleans it.
        Scrub(10, 100);
        Scrub(9);
        Assert.True(Game.Data.myPet.isDirty);
        Scrub(1);
        Assert.False(Game.Data.myPet.isDirty);
        Assert.False(bath.Shower.gameObject.activeSelf || bath.showerBtn.interactable);
        // Every live soap bubble must be back at zero once showering ends.
        Assert.All(Engine.Live<SoapBubbleController>(), b => Assert.Equal(0f, b.myvalue));
    }

    /// <summary>
    /// One scrub drags down by stroke and back up by the same amount, so a scrub is two drags; 200
    /// is the long stroke.
    /// </summary>
    static void Scrub(int times, int stroke = 200)
    {
        for (int i = 0; i < times; i++)
        {
            Game.Do("drag 0 -" + stroke, "drag 0 " + stroke);
        }
    }

    [Fact]
    public void RoomsArePreviewedBoughtAndSelected()
    {
        Game.Start();
        // Selecting a room previews it at once: the background changes before anything is bought.
        Game.Do("click UIManager.onClickDecor", "click UIManager.onSelectDecorItem 2");
        Assert.Equal("rooms/bg2", Game.UI.mainBG.sprite.name);
        Assert.Equal("250", Game.UI.buynowBtn.pricetxt.text);
        // The room costs 250 against 200 coins, so the buy fails and purchasedRooms[1] stays -1.
        Game.Do("click BuyNow.onClickBuy");
        Assert.Equal(200, Game.Data.myCoins);
        Assert.Equal(-1, Game.Data.purchasedRooms[1]);
        // Going back without buying restores the first room.
        Game.Do("click UIManager.onClickBackBtn");
        Assert.Equal("rooms/bg1", Game.UI.mainBG.sprite.name);
        Game.Data.myCoins = 300;
        // With 300 coins the buy leaves 300 − 250 = 50, records room 2 at purchasedRooms[1] and
        // selects it.
        Game.Do("click UIManager.onClickDecor", "click UIManager.onSelectDecorItem 2", "click BuyNow.onClickBuy");
        Assert.Equal(50, Game.Data.myCoins);
        Assert.Equal(2, Game.Data.purchasedRooms[1]);
        Assert.Equal(2, Game.Data.selectedRoom);
        // Picking an owned room selects it straight away and hides the buy button.
        Game.Do("click UIManager.onSelectDecorItem 1");
        Assert.Equal(1, Game.Data.selectedRoom);
        Assert.Equal("rooms/bg1", Game.UI.mainBG.sprite.name);
        Assert.False(Game.UI.buynowBtn.gameObject.activeSelf);
    }

    [Fact]
    public void PetItemsArePreviewedBoughtWornAndRemoved()
    {
        Game.Start();
        Game.Data.myCoins = 1000;
        // Category 1 opens the hair panel, hides the category list and makes the hair panel the
        // scroll content.
        Game.Do("click UIManager.onClickMyPet", "click UIManager.onSelectCategory 1");
        Assert.True(Game.UI.HairsPanel.gameObject.activeSelf);
        Assert.False(Game.UI.CategoryPanel.gameObject.activeSelf);
        Assert.Same(Game.UI.HairsPanel, Game.UI.MyPetscrollRect.content);
        // Selecting a hair style previews it without a purchase, so the saved hairsIndex stays 1.
        Game.Do("click UIManager.onSelectHairs 2");
        Assert.Equal("hairs/hairs2", Game.UI.hairs.sprite.name);
        Assert.Equal(1, Game.Data.myClothes.hairsIndex);
        // Back both undoes the preview and returns to the category list.
        Game.Do("click UIManager.onClickBackBtn");
        Assert.Equal("hairs/hairs1", Game.UI.hairs.sprite.name);
        Assert.True(Game.UI.CategoryPanel.gameObject.activeSelf);
        // Buying the previewed style stores its number, 2, as hairsIndex.
        Game.Do("click UIManager.onSelectCategory 1", "click UIManager.onSelectHairs 2", "click BuyNow.onClickBuy");
        Assert.Equal(2, Game.Data.myClothes.hairsIndex);
        // Index -1 removes the hair outright, hiding it and saving -1 with no buy.
        Game.Do("click UIManager.onSelectHairs -1");
        Assert.False(Game.UI.hairs.gameObject.activeSelf);
        Assert.Equal(-1, Game.Data.myClothes.hairsIndex);
        // A colour choice tints the body at once, but the saved colour only changes once it is
        // bought.
        Game.Do("click UIManager.onSelectPonyColor 3");
        Assert.Equal("#FF6366FF", Game.UI.body.color.ToString());
        Assert.Equal("D3A2E5FF", Game.Data.myClothes.myColor);
        // Coins fall from 1000 to 250 across the hair, colour and dress purchases.
        Game.Do("click BuyNow.onClickBuy", "click UIManager.onSelectDresses 2", "click BuyNow.onClickBuy");
        Assert.Equal("FF6366FF", Game.Data.myClothes.myColor);
        Assert.Equal(2, Game.Data.myClothes.dressIndex);
        Assert.Equal(250, Game.Data.myCoins);
    }

    [Fact]
    public void ToysWrapShowForTheirTimeAndIgnorePicksMeanwhile()
    {
        Game.Start();
        // Here argument 0 wraps from the starting toy to toy4.
        Game.Do("click ToysController.onChangeToy 0");
        Assert.Equal("toys/toy4", Game.Find<ToysController>().toy.sprite.name);
        // While the first toy plays, the change and second click must be ignored, so only the
        // drums show.
        string output = Game.Do("click ToysController.onClickToy", "click ToysController.onChangeToy 1", "click ToysController.onClickToy");
        Assert.True(Game.UI.Drums.activeSelf);
        Assert.False(Game.UI.ballGame.activeSelf);
        Assert.Contains("[sound] drums", output);
        // After 3.5 seconds the drums are done and a new pick is taken, which starts the ball
        // game.
        Game.Do("wait 3.5");
        Assert.False(Game.UI.Drums.activeSelf);
        Game.Do("click ToysController.onClickToy");
        Assert.True(Game.UI.ballGame.activeSelf);
    }

    [Fact]
    public void TheBallEndsAfterItsTimeSoTheNextToyCanBePicked()
    {
        Game.Start();
        // The ball game must end within 24 seconds, or the next pick would be ignored.
        Game.Do("click ToysController.onClickToy", "wait 24");
        Assert.False(Game.UI.ballGame.activeSelf);
        Game.Do("click ToysController.onChangeToy 1", "click ToysController.onClickToy");
        Assert.True(Game.UI.ButterFlyGame.activeSelf);
    }

    [Fact]
    public void BalloonsArePoppedUntilThreeEscapeThenTheRoundPaysAndRestarts()
    {
        Game.Start();
        // The half-second wait lets the first balloon appear before it is looked up.
        Game.Do("click UIManager.OnSelectGame 1", "wait 0.5");
        BallonsGameManager balloons = Game.Find<BallonsGameManager>();
        // Tapping at the balloon's x pops it and scores one.
        Game.Do("tap " + Game.Find<Ballon>().transform.position.x + " 4", "wait 0.3");
        Assert.Equal("1", balloons.scoreTXT.text);
        // Twenty seconds without taps lets balloons escape until the round ends, pays one coin
        // over the start and shows an ad.
        string output = Game.Do("wait 20");
        Assert.True(balloons.GameOver.activeSelf);
        Assert.Equal(201, Game.Data.myCoins);
        Assert.Contains("[AdMob] interstitial shown", output);
        Assert.Empty(Engine.Live<Ballon>());
        // Restarting clears the game-over flag and panel and resets the score to zero.
        Game.Do("click MiniGamesManager.OnRestartBalloonsGame");
        Assert.False(balloons.GameOver.activeSelf || balloons.isGameOver);
        Assert.Equal("0", balloons.scoreTXT.text);
        Game.Do("wait 1");
        Assert.NotEmpty(Engine.Live<Ballon>());
        // Restarting just after game over, with a spawn still pending, and leaving mid-round: the
        // one spawn chain places its last balloon and no balloon is left.
        for (int i = 0; i < 1500 && !balloons.GameOver.activeSelf; i++)
        {
            Game.Do("wait 0.02");
        }
        Game.Do("wait 0.02", "click MiniGamesManager.OnRestartBalloonsGame", "click MiniGamesManager.OnExitBalloonsGame");
        int spawned = 0;
        // Each of the 101 steps adds the live balloon count, so a total of 1 means one balloon
        // lived for one step and none stayed.
        for (int i = 0; i < 101; i++)
        {
            Game.Do("wait 0.02");
            spawned += Engine.Live<Ballon>().Count();
        }
        Assert.Equal(1, spawned);
        Assert.Empty(Engine.Live<Ballon>());
    }

    [Fact]
    public void ClearingTheMemoryLevelLoadsTheNextAndPays()
    {
        Game.Start();
        // Three seconds let the cards deal; cards with cardID 0 or less are left out, leaving the
        // eight in play.
        Game.Do("click UIManager.OnSelectGame 2", "wait 3");
        MemoryGameManager memory = Game.Find<MemoryGameManager>();
        MyCard[] cards = Engine.Live<MyCard>().Where(c => c.cardID > 0).ToArray();
        Assert.Equal(8, cards.Length);
        Assert.All(cards, c => Assert.Equal("games/memorygame/card_back", c.GetComponent<UnityEngine.UI.Image>().sprite.name));
        // Sorting by cardID puts cards with the same ID next to each other, and the asserts expect
        // every card to be open afterwards.
        foreach (MyCard card in cards.OrderBy(c => c.cardID))
        {
            card.onClickCard();
        }
        Assert.All(cards, c => Assert.True(c.isOpened));
        // Two seconds after clearing, level 2 loads with ten cards and one coin is paid.
        Game.Do("wait 2");
        Assert.Equal("Level:02", memory.lvlTxt.text);
        Assert.Equal(201, Game.Data.myCoins);
        Assert.Equal(10, Engine.Live<MyCard>().Count(c => c.cardID > 0));
    }

    [Fact]
    public void FlappyPandaScoresThroughAGapAndPaysWhenItFalls()
    {
        Game.Start();
        Game.Do("click UIManager.OnSelectGame 3");
        FlappyPandaManager flappy = Game.Find<FlappyPandaManager>();
        // Five taps at roughly one-second spacing keep the panda up long enough to pass one gap.
        for (int i = 0; i < 5; i++)
        {
            Game.Do("tap 0 0", "wait 0.98");
        }
        Assert.Equal("1", flappy.scoreTxt.text);
        Assert.False(flappy.gameOver.activeSelf);
        // Two seconds without a tap let it fall, which ends the game, pays one coin and shows an
        // ad.
        string output = Game.Do("wait 2");
        Assert.True(flappy.gameOver.activeSelf);
        Assert.Equal(201, Game.Data.myCoins);
        Assert.Contains("[AdMob] interstitial shown", output);
        Game.Do("click MiniGamesManager.OnRestartFlappyPanda");
        Assert.False(flappy.gameOver.activeSelf || flappy.isGameOver);
        Assert.Equal("0", flappy.scoreTxt.text);
    }

    [Fact]
    public void PandaRunJumpsAHurdleAndAHitEndsIt()
    {
        Game.Start();
        // Eight seconds bring the first hurdle near, the tap jumps it for a score of 1, and the
        // run is still going two seconds later.
        Game.Do("click UIManager.OnSelectGame 4", "wait 8", "tap 0 0", "wait 2");
        PandaRunManager run = Game.Find<PandaRunManager>();
        Assert.Equal("1", run.scoreTxt.text);
        Assert.False(run.isGameOver);
        // Half a second more brings a hit that stops the panda's animator, ends the game and pays
        // one coin.
        string output = Game.Do("wait 0.5");
        Assert.True(run.gameOver.activeSelf);
        Assert.False(run.pandaAnimator.enabled);
        Assert.Equal(201, Game.Data.myCoins);
        Assert.Contains("[AdMob] interstitial shown", output);
        Game.Do("click PandaRunManager.restartGame");
        Assert.False(run.gameOver.activeSelf || run.isGameOver);
        Assert.Equal("0", run.scoreTxt.text);
    }

    [Fact]
    public void LeavingAnyMiniGamePaysOnceAndReturnsHome()
    {
        Game.Start();
        // Each entry gives the game number, its exit command and its pay: 5 coins for most games
        // and 10 for the flappy game.
        foreach ((int game, string exit, int pay) in new[] { (1, "OnExitBalloonsGame", 5), (2, "onExitMiniGame 2", 5), (3, "OnExitFlappyPanda", 10), (4, "onExitMiniGame 4", 5) })
        {
            int coins = Game.Data.myCoins;
            float happiness = Game.Data.myPet.getHappiness(), xp = Game.Data.myPet.getXp();
            Game.Do("click UIManager.OnSelectGame " + game);
            // The home UI must be hidden while a mini game runs.
            Assert.False(Game.UI.gameObject.activeInHierarchy);
            Game.Do("click MiniGamesManager." + exit);
            Assert.Equal(coins + pay, Game.Data.myCoins);
            Assert.Equal((coins + pay).ToString(), Game.UI.coinsText.text);
            // Besides the coins, every exit adds 0.1 happiness and 0.05 XP.
            Assert.Equal(happiness + 0.1f, Game.Data.myPet.getHappiness(), 3);
            Assert.Equal(xp + 0.05f, Game.Data.myPet.getXp(), 3);
            // On leaving, the home UI and the bath return and every mini-game object and its UI
            // are hidden.
            Assert.True(Game.UI.gameObject.activeInHierarchy && Game.UI.bathController.gameObject.activeInHierarchy);
            MiniGamesManager games = Game.Find<MiniGamesManager>();
            Assert.DoesNotContain(new[] { games.BalloonsGame, games.BalloonUI, games.MemoryGame, games.FlappyPanda, games.FlappyPandaUI, games.RunningGame, games.RunningGameUI }, g => g.activeSelf);
        }
    }

    [Fact]
    public void AWatchedVideoPaysAHundredCoins()
    {
        Game.Start();
        // A video watched to the end pays 100 coins: 200 becomes 300.
        string output = Game.Do("click UIManager.OnClickWatchVideo");
        Assert.Contains("watched to the end", output);
        Assert.Equal(300, Game.Data.myCoins);
        Assert.Equal("300", Game.UI.coinsText.text);
    }

    [Fact]
    public void ProgressComesBackAtTheNextStart()
    {
        // A fresh temporary folder is passed to both starts, so the second start loads what the
        // first one saved.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Game.Start(folder);
        // Buying food, sleeping and removing the hair must all survive the restart.
        Game.Do("click UIManager.onSelectFoodItem 3", "click BuyNow.onClickBuy", "click UIManager.MakePetSleep", "click UIManager.onSelectHairs -1");
        Game.Start(folder);
        Assert.Equal("50", Game.UI.coinsText.text);
        Assert.Equal(6, Game.Data.foodItems[2].count);
        Assert.True(Game.UI.nightScene.activeSelf);
        Assert.False(Game.UI.hairs.gameObject.activeSelf);
    }

    [Fact]
    public void EachBottomBarSlidesInAndBackReturnsToTheDefaultBar()
    {
        Game.Start();
        UIManager ui = Game.UI;
        // Each entry pairs a bar button with the animator it slides in.
        foreach ((string click, Animator bar) in new[] { ("onClickFeed", ui.FeedBarAnimator), ("onClickWash", ui.WashBarAnimator), ("onClickDecor", ui.DecorBarAnimator), ("onClickGames", ui.GamesBarAnimator), ("onClickMyPet", ui.MyPetBarAnimator) })
        {
            Game.Do("click UIManager." + click);
            // Opening a bar slides it in, slides the default bar out and shows the back button.
            Assert.Equal(("bottombar_in", "bottombar_out"), (bar.state, ui.DefaultBarAnimator.state));
            Assert.True(ui.backBtn.activeSelf);
            // Back reverses both slides and hides the back button again.
            Game.Do("click UIManager.onClickBackBtn");
            Assert.Equal(("bottombar_out", "bottombar_in"), (bar.state, ui.DefaultBarAnimator.state));
            Assert.False(ui.backBtn.activeSelf);
        }
    }

    [Fact]
    public void MusicFollowsTheSceneAndButtonsClick()
    {
        // Start plays the home music, and opening a game plays a button sound and switches to that
        // game's music.
        Assert.Contains("[music] MainBg", Game.Start());
        string output = Game.Do("click UIManager.OnSelectGame 1");
        Assert.Contains("[sound] gameUI", output);
        Assert.Contains("[music] balloonsBG", output);
        Assert.Contains("[music] MainBg", Game.Do("click MiniGamesManager.OnExitBalloonsGame"));
    }

    [Fact]
    public void StartShowsAnInterstitialAndLogsTheStart()
    {
        // The start log must show an ad and a start event with a value of 1.
        string output = Game.Start();
        Assert.Contains("[Chartboost] interstitial shown", output);
        Assert.Contains("[GameAnalytics] GameStarted = 1", output);
    }
}
