// The Unity project's part, played by the host: the prefabs and sound clips under Resources and
// the three scenes, laid out and wired as their scene files would hold them.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// No overview; see the comments below.
    /// </summary>
    public const string First = "InitScene";

    /// <summary>
    /// Each name becomes an AudioClip registered under Sounds/ plus that name.
    /// </summary>
    static readonly string[] clips =
    {
        "BUTTON_Clean_Tap_mono", "POP_Mouth_mono", "UI_Click_Cut_mono", "DM-CGS-43", "DM-CGS-21", "chicken_2_bwak_02",
        "chicken_2_bwak_hurt_01", "chicken_2_bwak_hurt_02", "chicken_2_cluck_bwak_soft_05", "chicken_2_cluck_bwak_strong_05",
        "chicken_cluck_bwak_single_01",
    };

    /// <summary>Sets up the device and the project, and loads the first scene.</summary>
    public static void Start(RuntimePlatform platform, bool joystick, string prefsFile)
    {
        Application.platform = platform;
        // The screen is a 720 by 1280 portrait phone, the same size the GameScene canvas is given.
        Screen.width = 720;
        Screen.height = 1280;
        PlayerPrefs.file = prefsFile;
        foreach (var clip in clips) Resources.Add("Sounds/" + clip, new AudioClip { name = clip });
        RegisterPrefabs();
        // Scenes are stored as builder delegates keyed by name. The GameScene builder captures the
        // joystick choice, so every reload of GameScene uses the same controller type.
        SceneManager.AddScene(First, () => new GameObject("Initializer", typeof(Initializer)));
        SceneManager.AddScene("LoadingScene", BuildLoadingScene);
        SceneManager.AddScene("GameScene", () => BuildGameScene(joystick));
        SceneManager.LoadScene(First);
        // One frame runs before the first command is read. At the end of a frame, Engine.Frame
        // builds any scene that has been requested and wakes its objects.
        Engine.Frame();
    }

    /// <summary>
    /// Creates a named child under parent with the given component types, and returns its T. T
    /// should be among those types, or RectTransform when that type is listed.
    /// </summary>
    static T Add<T>(string name, Transform parent, params Type[] types) where T : Component
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent, false);
        return go.GetComponent<T>();
    }

    /// <summary>
    /// The tag is set to the name, so Egg, EggGold, Chick and ChickGold match the Constants tags
    /// that Game counts and checks. The layer is one of the Constants layers, and Destroyable gives
    /// the object health 1.
    /// </summary>
    static GameObject Prefab(string name, int layer, float radius, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.tag = name;
        go.layer = layer;
        go.AddComponent<SphereCollider>().radius = radius;
        go.AddComponent<Destroyable>();
        return go;
    }

    static void RegisterPrefabs()
    {
        // Blast and Poo are built before the units because the playable units and the chicks hold
        // them as direct object references.
        var blast = new GameObject("Blast", typeof(DestroyObjectsAround), typeof(Destroyable), typeof(DestroyAfterSec));
        blast.GetComponent<DestroyAfterSec>().afterSec = 1.5f;
        Resources.Add("Blast", blast);
        var poo = Prefab("Poo", Constants.LayerPoo, 0.3f);
        Resources.Add("Poo", poo);

        // Prices are indexed by the Unit int value, Zombie (0) through Dragon (9). For example,
        // Demon (5) costs 300, Bat (7) costs 100 and ChickPlayable (8) costs 300.
        int[] prices = { 0, 50, 100, 150, 200, 300, 400, 100, 300, 500 };
        // The loop relies on the Unit order: exactly the ten values from Zombie to Dragon are
        // playable.
        for (var unit = Unit.Zombie; unit <= Unit.Dragon; unit++)
        {
            var go = new GameObject(unit.ToString(), typeof(StraightMovement), typeof(Me), typeof(CharacterAnimation), typeof(Animator),
                typeof(ShopData), typeof(SphereCollider), typeof(DestroyedEffectSpawnObject));
            // Only Bat and ChickPlayable are priced in taps. Every other playable unit costs
            // diamonds.
            go.GetComponent<ShopData>().currency = unit == Unit.Bat || unit == Unit.ChickPlayable ? Currency.tap : Currency.diamond;
            go.GetComponent<ShopData>().amount = prices[(int)unit];
            go.GetComponent<DestroyedEffectSpawnObject>().objectToSpawn = blast;
            // Game.Go finds this Trail child through GetComponentInChildren<MeTrail> and links it
            // to the player.
            Add<MeTrail>("Trail", go.transform, typeof(MeTrail));
            Resources.Add(unit.ToString(), go);
        }

        foreach (var egg in new[] { Unit.Egg, Unit.EggGold })
        {
            var go = Prefab(egg.ToString(), Constants.LayerEgg, 0.3f, typeof(SpawnAfterSec));
            var hatch = go.GetComponent<SpawnAfterSec>();
            hatch.startAfter = 5f;
            // Eggs and chicks refer to each other by Unit value rather than by prefab, so the Egg
            // to Chick to Egg cycle needs no registration order.
            hatch.objectToSpawn = egg == Unit.Egg ? Unit.Chick : Unit.ChickGold;
            hatch.forever = false;
            Resources.Add(egg.ToString(), go);
        }

        foreach (var chick in new[] { Unit.Chick, Unit.ChickGold })
        {
            // Chicks carry the same collider and Destroyable as eggs, plus movement, laying and a
            // DestroyedEffectSpawnObject that leaves the Poo prefab.
            var go = Prefab(chick.ToString(), Constants.LayerChick, 0.3f, typeof(StraightMovement), typeof(MoveRandom),
                typeof(SpawnAfterSec), typeof(DestroyAfterSec), typeof(DestroyedEffectSpawnObject));
            go.GetComponent<StraightMovement>().initialSpeed = 2.5f;
            var lay = go.GetComponent<SpawnAfterSec>();
            lay.startAfter = 4f;
            // The laying interval differs: seconds is 6 for Chick and 10 for ChickGold, with both
            // starting after startAfter 4.
            lay.seconds = chick == Unit.Chick ? 6f : 10f;
            lay.objectToSpawn = chick == Unit.Chick ? Unit.Egg : Unit.EggGold;
            go.GetComponent<DestroyedEffectSpawnObject>().objectToSpawn = poo;
            Resources.Add(chick.ToString(), go);
        }
    }

    static TextDisplay Display(string name, Transform parent)
    {
        // Both child Texts are named, Text and Shadow, so the show command lists them separately.
        var display = Add<TextDisplay>(name, parent, typeof(RectTransform), typeof(TextDisplay));
        display.textA = Add<Text>("Text", display.transform, typeof(RectTransform), typeof(Text));
        display.textB = Add<Text>("Shadow", display.transform, typeof(RectTransform), typeof(Text));
        return display;
    }

    static GameObject Label(string name, Transform parent, string text)
    {
        // These are plain text objects; the info panel's two price messages are built this way and
        // start hidden.
        var label = Add<Text>(name, parent, typeof(RectTransform), typeof(Text));
        label.text = text;
        return label.gameObject;
    }

    /// <summary>A button with its click sound, wired to a script's method as the scene wires it.</summary>
    static Button Button(string name, Transform parent, UnityAction onClick)
    {
        // The button object itself holds only a RectTransform; Wire adds the Button and the click
        // sound.
        return Wire(Add<RectTransform>(name, parent, typeof(RectTransform)).gameObject, onClick);
    }

    static Button Wire(GameObject go, UnityAction onClick)
    {
        var button = go.AddComponent<Button>();
        go.AddComponent<PlayClipOnClick>();
        // The listener is registered as persistent, the way a scene file stores an OnClick wiring,
        // rather than as a runtime AddListener.
        button.onClick.AddPersistentListener(onClick);
        return button;
    }

    /// <summary>
    /// A nest is a scene object that spawns eggs at a fixed point. It starts after 1 and uses the
    /// given seconds: 3 for the plain nest and 10 for the golden one.
    /// </summary>
    static void Nest(string name, Vector3 position, Unit egg, float seconds)
    {
        var nest = new GameObject(name, typeof(SpawnAfterSec)).GetComponent<SpawnAfterSec>();
        nest.transform.position = position;
        nest.startAfter = 1f;
        nest.seconds = seconds;
        nest.objectToSpawn = egg;
    }

    static void BuildLoadingScene()
    {
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
        var tips = Add<ShowTips>("Tips", canvas, typeof(RectTransform), typeof(ShowTips));
        // These tips are what ShowTips is given to show through TipText while LoadingSceneScript
        // runs.
        tips.tips = new[] { "Eat the eggs before they hatch.", "Golden eggs are worth 10 diamonds.", "Keep away from the chicks!" };
        tips.display = Display("TipText", tips.transform);
        new GameObject("Loader", typeof(LoadingSceneScript));
    }

    static void BuildGameScene(bool joystick)
    {
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraScaler)).transform;
        // The MainCamera tag is what Camera.main looks up.
        camera.gameObject.tag = "MainCamera";
        camera.SetPositionAndRotation(new Vector3(0f, 14f, -8f), Quaternion.Euler(60f, 0f, 0f));
        var board = new GameObject("Board", typeof(BoxCollider));
        // A 10 by 1 by 16 box centred 0.5 below the origin has its top face at y = 0. It spans x
        // from -5 to 5 and z from -8 to 8, the same bounds as WorldLeft to WorldRight and
        // WorldBottom to WorldTop.
        board.layer = Constants.LayerBaord;
        board.GetComponent<BoxCollider>().size = new Vector3(10f, 1f, 16f);
        board.GetComponent<BoxCollider>().center = new Vector3(0f, -0.5f, 0f);

        // The joystick flag picks VirtualJoystickController or ScreenTouchController. Both are
        // then fetched through their Controller base, so Game does not care which one it gets.
        var game = new GameObject("Game", typeof(Game), typeof(UnitSpawner), joystick ? typeof(VirtualJoystickController) : typeof(ScreenTouchController)).GetComponent<Game>();
        game.unitSpawner = game.GetComponent<UnitSpawner>();
        game.controller = game.GetComponent<Controller>();
        new GameObject("Sound", typeof(InGameSoundManager));
        // The two nests sit on opposite sides of the board, at (-2, 0, 3) and (2, 0, -3).
        Nest("Nest", new Vector3(-2f, 0f, 3f), Unit.Egg, 3f);
        Nest("GoldNest", new Vector3(2f, 0f, -3f), Unit.EggGold, 10f);
        var characterCamera = new GameObject("CharacterCamera", typeof(Camera), typeof(CameraSyncToCanvas)).GetComponent<Camera>();
        new GameObject("BackButton", typeof(AndroidBackButton));

        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(GameUIManager)).GetComponent<RectTransform>();
        canvas.sizeDelta = new Vector2(720f, 1280f);
        // With sizeDelta 720 by 1280 and its centre at (360, 640), the canvas covers the screen
        // from (0, 0) to (720, 1280).
        canvas.localPosition = new Vector3(360f, 640f, 0f);
        characterCamera.GetComponent<CameraSyncToCanvas>().canvas = canvas;
        // The character camera is handed both the canvas and itself.
        characterCamera.GetComponent<CameraSyncToCanvas>().toSync = characterCamera;
        var ui = canvas.GetComponent<GameUIManager>();
        ui.characterCamera = characterCamera;
        ui.cursor = new GameObject("Cursor", typeof(DestinationCursor)).GetComponent<DestinationCursor>();

        var title = Add<TitlePopup>("Title", canvas, typeof(RectTransform), typeof(TitlePopup));
        title.image_a = Add<Image>("TitleA", title.transform, typeof(RectTransform), typeof(Image));
        title.image_b = Add<Image>("TitleB", title.transform, typeof(RectTransform), typeof(Image));
        // TapToPlay is a child button of the title, calling title.OnTapScreen.
        Button("TapToPlay", title.transform, title.OnTapScreen);
        ui.title = title.gameObject;
        var diamonds = Add<SyncCurrency>("Diamonds", canvas, typeof(RectTransform), typeof(SyncCurrency));
        diamonds.display = Display("DiamondText", diamonds.transform);
        ui.goldDisplay = diamonds.gameObject;
        ui.socialButton = Button("Social", canvas, ui.OnSocialButton).gameObject;
        // The social button starts hidden.
        ui.socialButton.SetActive(false);

        var panel = Add<CharacterSelectionPanel>("Carousel", canvas, typeof(RectTransform), typeof(CharacterSelectionPanel));
        panel.canvas = canvas;
        // The name Contents is what the scroll command looks up with GameObject.Find.
        panel.contentsView = Add<RectTransform>("Contents", panel.transform, typeof(RectTransform)).gameObject;
        panel.contentsView.GetComponent<RectTransform>().sizeDelta = new Vector2(640f, 400f);
        var info = Add<CharacterInfoPanel>("InfoPanel", panel.contentsView.transform, typeof(RectTransform), typeof(CharacterInfoPanel));
        info.startButton = Button("Start", info.transform, panel.OnStartClick);
        info.buyButton = Button("Buy", info.transform, panel.OnBuyClick);
        info.insufficientGoldMessage = Label("NotEnoughDiamonds", info.transform, "Not enough diamonds");
        info.insufficientTapMessage = Label("NotEnoughTaps", info.transform, "Tap the screen to unlock");
        info.goldPriceDisplay = Display("DiamondPrice", info.transform);
        info.tapPriceDisplay = Display("TapsLeft", info.transform);
        // All six info panel parts start inactive, so a click on Start or Buy finds nothing until
        // some code activates them.
        foreach (var part in new[] { info.startButton.gameObject, info.buyButton.gameObject, info.insufficientGoldMessage,
            info.insufficientTapMessage, info.goldPriceDisplay.gameObject, info.tapPriceDisplay.gameObject })
            part.SetActive(false);
        panel.infoPanel = info;
        panel.adsButton = Button("GiftAd", panel.transform, panel.ShowAd);
        // The gift ad button starts hidden, as does the summary's double ad button.
        panel.adsButton.gameObject.SetActive(false);
        // Tap sits on the carousel, so "click Tap" calls panel.OnTap.
        Button("Tap", panel.transform, panel.OnTap);
        ui.selectionPanel = panel;

        var pauseButton = Add<PauseButton>("Pause", canvas, typeof(RectTransform), typeof(PauseButton));
        // Here Wire is applied to the PauseButton object itself, so the Button and click sound
        // share its object instead of sitting on a child.
        ui.pauseButton = Wire(pauseButton.gameObject, pauseButton.OnPause).gameObject;
        var pause = Add<PausePopup>("PausePopup", canvas, typeof(RectTransform), typeof(PausePopup));
        Button("Resume", pause.transform, pause.OnResume);
        ui.pausePopup = pause.gameObject;

        var summary = Add<SummaryPopup>("Summary", canvas, typeof(RectTransform), typeof(SummaryPopup), typeof(PlayClipOnStart));
        // The summary plays the Boom sound through PlayClipOnStart.
        summary.GetComponent<PlayClipOnStart>().sound = SoundLibrary.Sound.Boom;
        summary.normalEggs = Display("EggCount", summary.transform);
        summary.goldenEggs = Display("GoldenEggCount", summary.transform);
        summary.currency = Display("DiamondCount", summary.transform);
        summary.adsButton = Button("DoubleAd", summary.transform, summary.ShowAd);
        summary.adsButton.gameObject.SetActive(false);
        summary.newRecord = Label("NewRecord", summary.transform, "New record!");
        summary.newRecord.SetActive(false);
        var home = Add<TitleUIManager>("Home", summary.transform, typeof(RectTransform), typeof(TitleUIManager));
        // Home and Retry become buttons on their own objects. Retry's sceneName makes OnButton
        // target GameScene.
        Wire(home.gameObject, home.OnStartButton);
        var retry = Add<LoadSceneButton>("Retry", summary.transform, typeof(RectTransform), typeof(LoadSceneButton));
        retry.sceneName = "GameScene";
        Wire(retry.gameObject, retry.OnButton);
        ui.summaryPopup = summary.gameObject;

        game.hungerGuage = Add<HungerGuage>("HungerGauge", canvas, typeof(RectTransform), typeof(HungerGuage), typeof(Image));
        game.hungerGuage.gauge = game.hungerGuage.GetComponent<Image>();
        game.hungerGuage.gradient = new Gradient();
        // The gauge gradient runs from pure red at time 0 to pure green at time 1.
        game.hungerGuage.gradient.colorKeys = new[] { new GradientColorKey(new Color(1f, 0f, 0f), 0f), new GradientColorKey(new Color(0f, 1f, 0f), 1f) };
        var stick = Add<VirtualJoystickDisplay>("Joystick", canvas, typeof(RectTransform), typeof(VirtualJoystickDisplay));
        stick.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
        stick.canvas = canvas.GetComponent<Canvas>();
        // The joystick is 200 by 200, with a Knob child assigned as carrot.
        stick.carrot = Add<RectTransform>("Knob", stick.transform, typeof(RectTransform));
        ui.virtualJoystickDisplay = stick;
    }
}
