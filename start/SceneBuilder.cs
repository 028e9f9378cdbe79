/*
 * Builds the whole scene in code before Engine.Load, so no script wakes until every public field
 * it reads is wired. Build lays out a root holding the audio, managers and camera, then the logo
 * scene, the home scene with bath, UI bars, panels and pet, and then calls one method per
 * mini-game. Each object comes from helpers that make a GameObject, parent and place it, and add
 * one component. Box adds the collider, trigger flag and tag that Physics2D uses. Objects meant to
 * appear later start inactive, and templates copied at run time leave the scene through
 * Engine.MakePrefab.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the engine would load it: every object the scripts use, with
/// their public fields wired. Sizes and places let each mini-game be played by taps.
/// </summary>
public static class SceneBuilder
{
    public static void Build()
    {
        GameObject main = Obj("Main", null);
        main.AddComponent<AudioSource>();
        GameManager gameManager = main.AddComponent<GameManager>();
        // Every public AudioClip field of GameManager is found by reflection and gets a clip named
        // after that field. That name is what AudioSource prints when the clip plays.
        foreach (FieldInfo clip in typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            clip.SetValue(gameManager, new AudioClip(clip.Name));
        }
        main.AddComponent<AdsManager>();
        MiniGamesManager games = main.AddComponent<MiniGamesManager>();
        ScenesManager scenes = main.AddComponent<ScenesManager>();
        // This is the only Camera in the scene, so Camera.main finds it.
        main.AddComponent<Camera>();

        scenes.LogoScene = Sprite("LogoScene", null, "splash/background").gameObject;
        scenes.LogoSceneUI = Obj("LogoSceneUI", null);
        Image("Logo", scenes.LogoSceneUI, "splash/logo");

        GameObject home = Obj("HomeScene", null);
        GameObject ui = Obj("HomeSceneUI", null);
        GameObject pet = Obj("Pet", null);
        // The chained assignments put the same home, UI and pet objects into both ScenesManager
        // and MiniGamesManager.
        scenes.HomeScene = games.HomeScene = home;
        scenes.HomeSceneUI = games.MainUI = ui;
        scenes.myPanda = games.Pet = pet;

        UIManager uiManager = ui.AddComponent<UIManager>();
        ui.AddComponent<HomePanelInitializer>();
        uiManager.mainBG = Sprite("Room", home, "rooms/bg1");
        // These children of the home scene start inactive, so Engine.Live and the show command
        // skip them until something activates them.
        uiManager.nightScene = Sprite("NightScene", home, "rooms/night", false).gameObject;
        uiManager.ballGame = Sprite("BallGame", home, "toys/ballgame", false).gameObject;
        uiManager.ButterFlyGame = Sprite("ButterFlyGame", home, "toys/butterflygame", false).gameObject;
        uiManager.Balloons = Sprite("Balloons", home, "toys/balloons", false).gameObject;
        uiManager.Drums = Sprite("Drums", home, "toys/drums", false).gameObject;

        GameObject bath = Obj("Bath", home);
        BathController bathController = bath.AddComponent<BathController>();
        uiManager.bathController = bathController;
        // The soap and shower are inactive sprites, each with a 0.5 trigger box tagged soap or
        // shower and a body without gravity. Physics2D only reports pairs in which at least one
        // side has a Rigidbody2D, so these bodies are what let them meet the bubble boxes.
        bathController.Soap = BathTool("Soap", bath, "soap");
        bathController.Shower = BathTool("Shower", bath, "shower");
        // Relative to Bath, the face bubbles sit at y 0.5 with a 1.5 by 1 box, and the body
        // bubbles sit at y -1.5 with a 2 by 2 box.
        Bubbles("FaceBubbles", bath, "face", 0.5f, 1.5f, 1);
        Bubbles("BodyBubbles", bath, "body", -1.5f, 2, 2);

        uiManager.coinsText = Text("Coins", ui);
        uiManager.Level = Text("Level", ui);
        uiManager.HealthBar = Image("HealthBar", ui, "ui/healthbar");
        uiManager.HappinessBar = Image("HappinessBar", ui, "ui/happinessbar");
        uiManager.XP = Image("XPBar", ui, "ui/xpbar");
        uiManager.backBtn = Button("BackBtn", ui).gameObject;
        // BuyNow starts inactive. A Button sits beside the BuyNow script so that show lists it as
        // a button, and its price text is a child.
        GameObject buyNow = Obj("BuyNow", ui, false);
        buyNow.AddComponent<Button>();
        uiManager.buynowBtn = buyNow.AddComponent<BuyNow>();
        uiManager.buynowBtn.pricetxt = Text("Price", buyNow);

        // The bars are Animators on children of the UI. Only the default bar is given a state
        // here; the others have none until a script plays one.
        uiManager.DefaultBarAnimator = Bar("DefaultBar", ui);
        uiManager.DefaultBarAnimator.Play("bottombar_in");
        uiManager.FeedBarAnimator = Bar("FeedBar", ui);
        GameObject food = Obj("Food", uiManager.FeedBarAnimator.gameObject);
        uiManager.food = food.AddComponent<FoodItem>();
        uiManager.food.foodImage = Image("FoodImage", food, "fooditems/item1");
        uiManager.food.Count = Text("FoodCount", food);
        uiManager.WashBarAnimator = Bar("WashBar", ui);
        // The soap and shower buttons sit under the wash bar but are wired to BathController.
        bathController.soapBtn = Button("SoapBtn", uiManager.WashBarAnimator.gameObject);
        bathController.showerBtn = Button("ShowerBtn", uiManager.WashBarAnimator.gameObject);
        uiManager.DecorBarAnimator = Bar("DecorBar", ui);
        uiManager.GamesBarAnimator = Bar("GamesBar", ui);
        uiManager.MyPetBarAnimator = Bar("MyPetBar", ui);
        GameObject myPetBar = uiManager.MyPetBarAnimator.gameObject;
        uiManager.MyPetscrollRect = myPetBar.AddComponent<ScrollRect>();
        // The scroll content is the category panel, which is the only one of the seven panels that
        // starts active.
        uiManager.CategoryPanel = uiManager.MyPetscrollRect.content = Panel("CategoryPanel", myPetBar, true);
        uiManager.HairsPanel = Panel("HairsPanel", myPetBar, false);
        uiManager.TalesPanel = Panel("TalesPanel", myPetBar, false);
        uiManager.NecklesPanel = Panel("NecklesPanel", myPetBar, false);
        uiManager.ShoesPanel = Panel("ShoesPanel", myPetBar, false);
        uiManager.StickersPanel = Panel("StickersPanel", myPetBar, false);
        uiManager.ColorsPanel = Panel("ColorsPanel", myPetBar, false);
        GameObject toys = Obj("Toys", ui);
        ToysController toysController = toys.AddComponent<ToysController>();
        toysController.maxtoys = 4;
        toysController.toy = Image("Toy", toys, "toys/toy1");

        // The pet's Animator starts in panda_idle. Accessory renderers with no sprite start
        // inactive, and the food in hand starts inactive holding item1.
        uiManager.PanadAnimator = pet.AddComponent<Animator>();
        uiManager.PanadAnimator.Play("panda_idle");
        uiManager.body = Sprite("Body", pet, "pet/body");
        uiManager.ear = Sprite("Ear", pet, "pet/ear");
        uiManager.horn = Sprite("Horn", pet, "pet/horn");
        uiManager.leftleg = Sprite("LeftLeg", pet, "pet/leftleg");
        uiManager.rightleg = Sprite("RightLeg", pet, "pet/rightleg");
        uiManager.hairs = Sprite("Hairs", pet, "hairs/hairs1");
        uiManager.tale = Sprite("Tale", pet, "tales/tale1");
        uiManager.neckles = Sprite("Neckles", pet, null, false);
        uiManager.shoesback = Sprite("ShoesBack", pet, null, false);
        uiManager.shoesleft = Sprite("ShoesLeft", pet, null, false);
        uiManager.shoesright = Sprite("ShoesRight", pet, null, false);
        uiManager.sticker = Sprite("Sticker", pet, null, false);
        uiManager.foodSR = Sprite("FoodInHand", pet, "fooditems/item1", false);
        bathController.bodyDirt = Sprite("BodyDirt", pet, "pet/dirt", false).gameObject;

        BuildBalloonsGame(games);
        BuildMemoryGame(games);
        BuildFlappyPanda(games);
        BuildRunningGame(games);
    }

    static void BuildBalloonsGame(MiniGamesManager games)
    {
        games.BalloonsGame = Obj("BalloonsGame", null, false);
        games.BalloonUI = Obj("BalloonUI", null, false);
        BallonsGameManager manager = games.BalloonsGame.AddComponent<BallonsGameManager>();
        manager.BalloonGame = games.BalloonsGame;
        manager.BalloonGameUI = games.BalloonUI;
        manager.GameOver = Image("GameOver", games.BalloonsGame, "games/gameover", false).gameObject;
        manager.scoreTXT = Text("Score", games.BalloonUI);
        // Three spawn points at x -2, 0 and 2, all at y -5, as children of the game root.
        manager.spawnPoints = new[] { -2f, 0f, 2f }.Select(x => Obj("SpawnPoint", games.BalloonsGame, true, x, -5).transform).ToArray();
        GameObject wall = Obj("TopWall", games.BalloonsGame, true, 0, 5);
        // A 20 by 1 trigger at y 5 that reaches from x -10 to 10.
        Box(wall, 20, 1, true);
        wall.AddComponent<BalloonsGameWall>();

        // The balloon template is a root object with a solid 1 by 1 box tagged balloon. Its body
        // has gravity 0, so it keeps whatever velocity it is given, and its pop frames are pop1 to
        // pop3.
        GameObject balloon = Sprite("Balloon", null, "games/balloons/balloon").gameObject;
        Box(balloon, 1, 1, false, "balloon");
        balloon.AddComponent<Rigidbody2D>().gravityScale = 0;
        balloon.AddComponent<Ballon>().popAnimSheet = new[] { 1, 2, 3 }.Select(i => Resources.Load<Sprite>("games/balloons/pop" + i)).ToArray();
        // The template is taken out of the scene before Load, so it never wakes or moves itself.
        // Only copies made with Instantiate join the scene.
        Engine.MakePrefab(balloon);
        manager.ballonsPrefabs = new[] { balloon.transform };
    }

    static void BuildMemoryGame(MiniGamesManager games)
    {
        games.MemoryGame = Obj("MemoryGame", null, false);
        MemoryGameManager manager = games.MemoryGame.AddComponent<MemoryGameManager>();
        manager.gameUI = Obj("MemoryGameUI", games.MemoryGame, false);
        manager.lvlTxt = Text("Level", manager.gameUI);
        manager.lifefull = Resources.Load<Sprite>("games/memorygame/life_full");
        manager.lifeEmpty = Resources.Load<Sprite>("games/memorygame/life_empty");
        manager.lives = new[] { 1, 2, 3 }.Select(i => Image("Life" + i, manager.gameUI, "games/memorygame/life_full")).ToArray();
        manager.gameOver = Image("GameOver", manager.gameUI, "games/gameover", false).gameObject;
        manager.MainPanel = Panel("MainPanel", manager.gameUI, true);
        // rect true gives the object a RectTransform, which makes this cast valid.
        manager.rowPrefab = (RectTransform)Obj("Row", null, true, 0, 0, true).transform;
        manager.cellPrefab = Panel("Card", null, true);
        // A card is a panel (RectTransform and Image, with sprite ui/Card) carrying a MyCard
        // script. The row and the card then both become templates.
        manager.cellPrefab.gameObject.AddComponent<MyCard>();
        Engine.MakePrefab(manager.rowPrefab.gameObject);
        Engine.MakePrefab(manager.cellPrefab.gameObject);
    }

    static void BuildFlappyPanda(MiniGamesManager games)
    {
        games.FlappyPanda = Obj("FlappyPanda", null, false);
        games.FlappyPandaUI = Obj("FlappyPandaUI", null, false);
        FlappyPandaManager manager = games.FlappyPanda.AddComponent<FlappyPandaManager>();
        manager.scoreTxt = Text("Score", games.FlappyPandaUI);
        manager.gameOver = Image("GameOver", games.FlappyPandaUI, "games/gameover", false).gameObject;
        // Background sprites are 10 by 10, whereas Resources gives 1 by 1 blanks, so scripts
        // reading bounds.size see 10.
        manager.BG1 = Background("BG1", games.FlappyPanda, "games/flappy/bg");
        manager.BG2 = Background("BG2", games.FlappyPanda, "games/flappy/bg");
        manager.leftWall = Obj("LeftWall", games.FlappyPanda, true, -8, 0).transform;
        manager.spawnPoint = Obj("SpawnPoint", games.FlappyPanda, true, 6, 0).transform;
        manager.panda = Sprite("Panda", games.FlappyPanda, "games/flappy/panda").gameObject;
        // The panda gets a body with default gravity and a 0.5 solid box. The bottom wall and
        // pipes are triggers, so it never lands on them, and their contacts arrive as
        // OnTriggerEnter2D.
        manager.panda.AddComponent<Rigidbody2D>();
        Box(manager.panda, 0.5f, 0.5f, false);
        manager.panda.AddComponent<FlappyPandaController>();
        manager.Hurdles = new Transform[2];
        for (int i = 0; i < manager.Hurdles.Length; i++)
        {
            GameObject hurdle = Obj("Hurdle", games.FlappyPanda, true, 6, 0);
            Box(Sprite("TopPipe", hurdle, "games/flappy/pipe", true, 0, 4.5f).gameObject, 1, 5, true);
            Box(Sprite("BottomPipe", hurdle, "games/flappy/pipe", true, 0, -4.5f).gameObject, 1, 5, true);
            Box(Obj("Gap", hurdle), 0.2f, 4, true, "scoredetector");
            manager.Hurdles[i] = hurdle.transform;
        }
        Box(Obj("BottomWall", games.FlappyPanda, true, 0, -5), 20, 1, true, "bottomwall");
    }

    static void BuildRunningGame(MiniGamesManager games)
    {
        games.RunningGame = Obj("RunningGame", null, false);
        games.RunningGameUI = Obj("RunningGameUI", null, false);
        PandaRunManager manager = games.RunningGame.AddComponent<PandaRunManager>();
        manager.scoreTxt = Text("Score", games.RunningGameUI);
        manager.gameOver = Image("GameOver", games.RunningGameUI, "games/gameover", false).gameObject;
        manager.BG1 = Background("BG1", games.RunningGame, "games/run/bg");
        manager.BG2 = Background("BG2", games.RunningGame, "games/run/bg");
        manager.leftWall = Obj("LeftWall", games.RunningGame, true, -6, 0).transform;
        manager.spawnPoint = Obj("SpawnPoint", games.RunningGame, true, 8, 0).transform;
        // The ground is solid, has no body, and its top edge is at -3.6 + 0.5 = -3.1. The runner
        // at y -2.6 with a 1 by 1 box has its bottom at -3.1, so Simulate stops its fall on the
        // ground from the first frame.
        Box(Sprite("Ground", games.RunningGame, "games/run/ground", true, 0, -3.6f).gameObject, 20, 1, false);
        GameObject runner = Sprite("Panda", games.RunningGame, "games/run/panda", true, -3, -2.6f).gameObject;
        runner.AddComponent<Rigidbody2D>();
        Box(runner, 1, 1, false);
        manager.pandaAnimator = runner.AddComponent<Animator>();
        manager.pandaAnimator.Play("pony_run_anim");
        runner.AddComponent<RunningPandaController>();
        manager.myPanda = runner.transform;
        // Two hurdles at x 8, y -2.6, each a solid 0.5 by 1 box tagged hurdle. The numbers 1 and 2
        // only set the count, and Box returns the collider whose transform is kept.
        manager.Hurdles = new[] { 1, 2 }.Select(i => Box(Sprite("Hurdle", games.RunningGame, "games/run/hurdle", true, 8, -2.6f).gameObject, 0.5f, 1, false, "hurdle").transform).ToArray();
    }

    /// <summary>
    /// rect true creates the object with a RectTransform, and a null parent makes it a root.
    /// SetParent is called with worldPositionStays false, then x and y are set as the local
    /// position, so they are offsets from the parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true, float x = 0, float y = 0, bool rect = false)
    {
        GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        // Activation comes last. Before Load a change here wakes nothing, since Notify returns
        // until the engine is loaded.
        go.SetActive(active);
        return go;
    }

    static SpriteRenderer Sprite(string name, GameObject parent, string sprite, bool active = true, float x = 0, float y = 0)
    {
        SpriteRenderer renderer = Obj(name, parent, active, x, y).AddComponent<SpriteRenderer>();
        renderer.sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
        return renderer;
    }

    static Transform Background(string name, GameObject parent, string sprite)
    {
        SpriteRenderer renderer = Sprite(name, parent, null);
        renderer.sprite = new Sprite(sprite, 10, 10);
        return renderer.transform;
    }

    static Image Image(string name, GameObject parent, string sprite, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = Resources.Load<Sprite>(sprite);
        return image;
    }

    static Text Text(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static Button Button(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Button>();
    }

    static Animator Bar(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Animator>();
    }

    static RectTransform Panel(string name, GameObject parent, bool active)
    {
        GameObject panel = Obj(name, parent, active, 0, 0, true);
        // The panel's sprite path comes from its name, so HairsPanel loads ui/HairsPanel.
        panel.AddComponent<Image>().sprite = Resources.Load<Sprite>("ui/" + name);
        return (RectTransform)panel.transform;
    }

    static Collider2D Box(GameObject go, float width, float height, bool trigger, string tag = null)
    {
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        // A null tag keeps the object's current tag, which is Untagged unless it was set.
        go.tag = tag ?? go.tag;
        return box;
    }

    static Transform BathTool(string name, GameObject bath, string tag)
    {
        GameObject tool = Sprite(name, bath, "bath/" + name.ToLower(), false).gameObject;
        Box(tool, 0.5f, 0.5f, true, tag);
        tool.AddComponent<Rigidbody2D>().gravityScale = 0;
        return tool.transform;
    }

    static void Bubbles(string name, GameObject bath, string type, float y, float width, float height)
    {
        GameObject bubbles = Sprite(name, bath, "bath/bubbles", true, 0, y).gameObject;
        Box(bubbles, width, height, true);
        bubbles.AddComponent<SoapBubbleController>().type = type;
    }
}
