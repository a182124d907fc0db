using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The engine's part that scene files would do: the three scenes of src/SceneLoader.cs and the assets, built
/// in code with only the objects, names, tags, fields and wiring that the scripts look up or a player presses.
/// Clips and sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    public const string TITLE = "1_TitleScene";
    public const string LOADING = "2_LoadingScene";
    public const string GAME = "3_GameScene";

    public static readonly string[] ActorNames = {
        "Ivan", "Wolf", "Tsar", "Vasiliy", "Afonasiy", "Gui_arrow", "Zhar_ptitsa", "Feather", "Vasilisa",
        "Vasilisa_wolf", "Horse", "Horse_wolf", "King_dolmat", "King_eremey", "Owl", "Rope", "Guard_asian_1",
        "Guard_asian_2", "Guard_europe_left", "Guard_europe_right", "Kaschey", "FinalWindow"
    };

    /// <summary>Actors that belong to a decoration and stay where they are: name, decoration.</summary>
    static readonly Dictionary<string, string> StaticActors = new Dictionary<string, string> {
        { "Decorations03_background", "Decorations03" }, { "Grid_Gate", "Decorations14" }, { "Slave_asian", "Decorations09" }
    };

    public static readonly string[] Decorations = {
        "Decorations01", "Decorations02p-1", "Decorations02p-2", "Decorations03", "Decorations04", "Decorations05",
        "Decorations06", "Decorations07p", "Decorations08", "Decorations09", "Decorations10", "Decorations11p",
        "Decorations12", "Decorations13", "Decorations14", "Decorations15p", "Decorations16p", "Decorations17p"
    };

    public static readonly string[] Sounds = {
        "Chapter_01_01_intro", "Chapter_03_01_intro", "Chapter_03_02_help_ivan", "Chapter_03_03_not_catch",
        "Chapter_03_04_take_feather", "Chapter_04_01_intro", "Chapter_04_02_help_ivan", "Chapter_06_01_intro",
        "Chapter_07_01_intro", "Chapter_08_01_intro", "Chapter_10_01_intro", "Chapter_10_02_catch_ivan",
        "Chapter_11_01_intro", "Chapter_12_01_intro", "Chapter_14_01_intro", "Chapter_14_02_get_horse",
        "Chapter_14_03_catch_ivan", "Chapter_15_01_intro", "Chapter_16_01_intro", "Chapter_16_02_kaschey_show",
        "Chapter_18_01_intro", "Chapter_19_01_intro", "Chapter_19_02_wolf_to_vasilisa",
        "Chapter_19_03_wolf_to_vasilisa", "Chapter_21_01_intro", "Chapter_22_01_intro",
        "Chapter_22_02_wolf_to_horse", "Chapter_22_03_wolf_to_horse", "Chapter_24_01_intro",
        "Chapter_25_01_intro", "Chapter_25_02_final", "actor_appeare", "final_window_show"
    };

    static readonly string[] DecorationMusic = { "Decor1", "forest_night", "forest_1", "baby_song", "Sylvan Waltz(cut)", "The Forgotten Forest" };

    public static readonly Dictionary<string, string[]> SearchItems = new Dictionary<string, string[]> {
        { "Decorations02p-1", new[] { "Apple", "Pear", "Bucket", "Axe", "Hat" } },
        { "Decorations11p", new[] { "Key", "Lamp", "Cup", "Shield", "Sword" } },
        { "Decorations17p", new[] { "Mushroom", "Acorn", "Bell", "Ring", "Boot" } }
    };

    public static readonly Dictionary<string, int> SpotDifference = new Dictionary<string, int> { { "Decorations02p-2", 1 }, { "Decorations15p", 6 } };

    public static readonly string[] MemoryCards = { "Decorations07p", "Decorations16p" };

    const int SPOTS = 5;

    /// <summary>Registers the scenes and the assets under their Resources paths.</summary>
    public static void Register()
    {
        Engine.RegisterScene(TITLE, BuildTitle);
        Engine.RegisterScene(LOADING, () => new GameObject("LoadingSceneManager").AddComponent<LoadingSceneManager>());
        Engine.RegisterScene(GAME, BuildGame);
        Engine.Build(() =>
        {
            GameObject loader = new GameObject("SceneLoader");
            loader.AddComponent<SceneLoader>().GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
            Engine.RegisterAsset("Prefabs/SceneLoader", loader);
            Engine.RegisterAsset("Prefabs/Puzzle/FindSpotAnim", Animated(new GameObject("FindSpotAnim"), Clip("FindSpotAnim", 1f)).gameObject);
            Engine.RegisterAsset("Prefabs/Puzzle/SpotDiffGuiStar", Animated(new GameObject("SpotDiffGuiStar"), Clip("Activate", 0.5f)).gameObject);
        });
        Engine.RegisterAsset("FindObject", Sound("FindObject", 1f));
        Engine.RegisterAsset("Speech/good_boy/well_done", Sound("well_done", 1.5f));
        Engine.RegisterAsset("Speech/good_boy/clever", Sound("clever", 1.5f));
        foreach (string music in DecorationMusic) Engine.RegisterAsset("Music/Decorations/" + music, Sound(music, 600f));
    }

    // ---------------------------------------------------------------- title

    static void BuildTitle()
    {
        Camera();
        var menu = new GameObject("MainMenuController") { tag = SettingsController.TAG_MUSIC }.AddComponent<MainMenuController>();
        Source(menu.gameObject, "title_music", 600f);
        Engine.SetField(menu, "logoFader", new GameObject("LogoFader").AddComponent<Image>());
        new GameObject("ScriptsCreator").AddComponent<ScriptsCreator>();

        var windows = new GameObject("WindowsController").AddComponent<WindowsController>();
        Engine.SetField(windows, "isGameScreen", false);
        Engine.SetField(windows, "screenFader", new GameObject("ScreenFader").AddComponent<Image>());
        Settings(windows);
        WindowGUI about = Window(windows, "aboutGameWindow", "AboutWindow");
        var credits = about.gameObject.AddComponent<Credits>();
        Engine.SetField(credits, "creditsText", Child(about.gameObject, "CreditsText").AddComponent<Text>());
        Button("CloseAbout", about.transform, credits.HideCredits, windows.HideActiveWindow);

        Button("Play", null, menu.StartGame);
        Button("Settings", null, windows.ShowSettingsWindow);
        Button("About", null, windows.ShowAboutGameWindow, credits.ShowCredits);
    }

    // ---------------------------------------------------------------- game

    static void BuildGame()
    {
        Camera();
        var controllerObject = new GameObject("GameController") { tag = GameController.TAG };
        var game = controllerObject.AddComponent<GameController>();
        controllerObject.AddComponent<AudioSource>();
        game.chapterNum = 1;

        game.gameGuiPanel = new GameObject("GamePanel");
        Transform panel = game.gameGuiPanel.transform;
        game.prevBtn = Button("Prev", panel, () => game.NextChapter(false));
        game.nextBtn = Button("NextChapterBtn", panel, () => game.NextChapter(true));
        Actor(game.nextBtn.gameObject);
        game.homeBtn = Button("Home", panel, game.GoToMainMenu);

        var windows = controllerObject.GetComponent<WindowsController>();
        Engine.SetField(windows, "screenFader", new GameObject("ScreenFader").AddComponent<Image>());
        game.pauseBtn = Button("Pause", panel, windows.ShowPauseWindow);
        WindowGUI skip = Window(windows, "skipMiniGameWindow", "SkipMiniGameWindow");
        Button("Skip", skip.transform, skip.SkipMiniGame, windows.HideActiveWindow);
        Button("Stay", skip.transform, windows.HideActiveWindow);
        WindowGUI pause = Window(windows, "pauseWindow", "PauseWindow");
        Button("Resume", pause.transform, windows.HideActiveWindow);
        Button("Settings", pause.transform, windows.ShowSettingsWindow);
        Button("Menu", pause.transform, game.GoToMainMenu);
        Settings(windows);

        new GameObject("AdManager").AddComponent<AdManager>();
        var rate = new GameObject("RateAppController").AddComponent<RateAppController>();
        WindowGUI rateWindow = Window(windows, "rateAppWindow", "RateAppWindow");
        Button("RateNow", rateWindow.transform, rate.RateAppNow);
        Button("Later", rateWindow.transform, rate.AskRateLater);
        Button("Never", rateWindow.transform, rate.NeverAskRate);

        var particles = new GameObject("FindParticles");
        particles.AddComponent<ParticleSystem>();
        Engine.RegisterAsset(null, particles);
        new GameObject("ObjectBehaviour").AddComponent<ObjectBehaviour>().partSystem = particles.GetComponent<ParticleSystem>();

        GameObject winPanel = Animated(new GameObject("PuzzleWinPanel"), Clip("ShowPanel", 1f), Clip("HidePanel", 0.5f)).gameObject;
        Source(winPanel, "win", 2f);
        winPanel.AddComponent<Image>().enabled = false;

        for (int i = 0; i < Decorations.Length; i++) Decoration(Decorations[i], new Vector3(100f * (i + 1), 0f, 0f));
        foreach (string name in ActorNames) Actor(new GameObject(name)).transform.position = new Vector3(-100f, 0f, 0f);
        foreach (var pair in StaticActors)
        {
            Actor(Child(Layer(pair.Value, DecorationController.BACK_LAYER_NAME), pair.Key)).GetComponent<Actor>().staticActor = true;
        }
        foreach (string sound in Sounds)
        {
            bool speech = sound.StartsWith("Chapter");
            Source(new GameObject(sound) { tag = speech ? SettingsController.TAG_SPEECH : SettingsController.TAG_SOUND }, sound, speech ? 30f : 1f);
        }
        BigStone(Child(Layer("Decorations04", DecorationController.MIDDLE_LAYER_NAME), "big_stone"));
        Scenery("Decorations01");

        foreach (var pair in SearchItems) SearchPuzzle(game, pair.Key, pair.Value);
        foreach (var pair in SpotDifference) SpotPuzzle(game, pair.Key, pair.Value);
        foreach (string name in MemoryCards) MemoryPuzzle(game, name);
    }

    static void SearchPuzzle(GameController game, string decoration, string[] items)
    {
        var puzzle = GameObject.Find(decoration).AddComponent<PuzzleSearchItems>();
        Puzzle(game, puzzle, "Text", Clip("WordFadeOut", 0.3f, "AnimationStopped"), Clip("WordFadeIn", 0.3f, "AnimationStopped"));
        puzzle.puzzleGui.AddComponent<PuzzleSearchItemsAnimSetter>();
        Button("Word", puzzle.puzzleGui.transform, game.PronounceCurrentItemWord);
        puzzle.searchItems = items.Select((item, i) =>
        {
            GameObject g = Child(Layer(decoration, DecorationController.MIDDLE_LAYER_NAME), item);
            g.transform.localPosition = new Vector3(i - 2f, -1f, 0f);
            g.AddComponent<SearchedItem>().searchName = item;
            g.AddComponent<SpriteRenderer>();
            Source(g, item + "_word", 1f);
            return g;
        }).ToList();
    }

    static void SpotPuzzle(GameController game, string decoration, int first)
    {
        var puzzle = GameObject.Find(decoration).AddComponent<PuzzleSpotDifference>();
        Puzzle(game, puzzle, "TaskText");
        GameObject middle = Layer(decoration, DecorationController.MIDDLE_LAYER_NAME);
        puzzle.leftImage = Child(middle, "LeftImage");
        puzzle.rightImage = Child(middle, "RightImage");
        puzzle.rightImage.transform.localPosition = new Vector3(4f, 0f, 0f);
        puzzle.diffItems = Enumerable.Range(first, SPOTS).Select(k => new DiffItem {
            leftItem = Spot(puzzle.leftImage, "Spot" + k + "L", k), rightItem = Spot(puzzle.rightImage, "Spot" + k + "R", k)
        }).ToArray();
        GameObject stars = Child(puzzle.puzzleGui, "Stars");
        puzzle.topStarPosition = Child(stars, "TopStar").transform;
        puzzle.topStarPosition.localPosition = new Vector3(0f, 2f, 0f);
        puzzle.bottomStarPosition = Child(stars, "BottomStar").transform;
        puzzle.bottomStarPosition.localPosition = new Vector3(0f, -2f, 0f);
    }

    static GameObject Spot(GameObject image, string name, int k)
    {
        GameObject spot = Child(image, name);
        spot.transform.localPosition = new Vector3(k % SPOTS - 2f, 1f, 0f);
        spot.AddComponent<Collider2D>();
        return spot;
    }

    static void MemoryPuzzle(GameController game, string decoration)
    {
        var puzzle = GameObject.Find(decoration).AddComponent<PuzzleMemoryCards>();
        Puzzle(game, puzzle, "TaskText");
        var card = new GameObject("Card" + decoration.Substring("Decorations".Length));
        card.AddComponent<MemoryCard>();
        Source(card, "card_flip", 0.5f);
        Child(card, "card_back").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "back" };
        Child(card, "card_image").AddComponent<SpriteRenderer>();
        Child(card, "card_face").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "face" };
        Engine.RegisterAsset(null, card);
        Engine.SetField(puzzle, "origCardPrefab", card.GetComponent<MemoryCard>());
        Engine.SetField(puzzle, "images", Enumerable.Range(1, 5).Select(i => new Sprite { name = "picture" + i }).ToArray());
    }

    /// <summary>The puzzle's GUI (hidden until its chapter, with its text and the task button), speeches and item sound.</summary>
    static void Puzzle(GameController game, AbstractPuzzle puzzle, string textName, params AnimationClip[] clips)
    {
        GameObject gui = Animated(new GameObject(puzzle.name + "_Gui"), clips.Concat(new[] { Clip("PanelShow", 0.5f), Clip("BottomPosition", 0.5f) }).ToArray()).gameObject;
        Child(gui, textName).AddComponent<Text>();
        Button("Task", gui.transform, game.PronounceCurrentTask);
        gui.SetActive(false);
        puzzle.puzzleGui = gui;
        puzzle.introSpeech = Source(Child(puzzle.gameObject, "IntroSpeech"), "intro", 3f);
        puzzle.winSpeech = Source(Child(puzzle.gameObject, "WinSpeech"), "win_speech", 2f);
        puzzle.taskSpeech = Source(Child(puzzle.gameObject, "TaskSpeech"), "task", 2f);
        puzzle.itemSound = Source(Child(puzzle.gameObject, "ItemSound"), "item", 1f);
    }

    // ---------------------------------------------------------------- scenery

    /// <summary>The stone that chapter 6 activates, with three arrows that each say their speech.</summary>
    static void BigStone(GameObject stone)
    {
        stone.AddComponent<BigStone>();
        foreach (string name in new[] { "Arrow_left", "Arrow_middle", "Arrow_right" })
        {
            GameObject arrow = Child(stone, name);
            arrow.AddComponent<ArrowOnBigStone>();
            Animated(arrow, Clip("ArrowPressed", 0.5f, null, "Empty"));
            Source(arrow, "arrow_tap", 0.5f);
            Source(Child(arrow, "speech"), name + "_speech", 5f);
        }
    }

    /// <summary>Chapter 1's living scenery: a clickable well, a bush that vanishes, a rooster, clouds, fire, eyes and a mill.</summary>
    static void Scenery(string name)
    {
        GameObject decoration = GameObject.Find(name);
        decoration.AddComponent<AddTag4Children>().tag4children = ClickableObject.TAG;
        GameObject back = Layer(name, DecorationController.BACK_LAYER_NAME);
        GameObject middle = Layer(name, DecorationController.MIDDLE_LAYER_NAME);

        GameObject bucket = Child(middle, "Well_bucket");
        bucket.AddComponent<Collider2D>().enabled = false;
        GameObject well = Child(decoration, "Well");
        well.AddComponent<ClickableObject>().clickableEvents = new[] {
            new ClickableEvent { animName = "Swing", animDelay = 1.5f, audioFileName = "well_creak", audioDelay = 0.2f, objects4activate = new[] { bucket } },
            new ClickableEvent { animName = "Splash", animDelay = 0.3f, audioFileName = "well_splash", audioDelay = 1.5f, objects4activate = new[] { bucket } }
        };
        Animated(well, Clip("Swing", 2f, null, "Empty"), Clip("Splash", 2f, null, "Empty"));
        Source(well, "well_creak", 3f);
        Source(well, "well_splash", 3f);

        GameObject hedgehog = Child(middle, "Hedgehog");
        hedgehog.AddComponent<SpriteRenderer>().enabled = false;
        hedgehog.AddComponent<Collider2D>().enabled = false;
        GameObject bush = Child(middle, "Bush");
        bush.AddComponent<DisappearableObj>().activateNextObjs = new[] { hedgehog };
        bush.AddComponent<Collider2D>();
        Animated(bush, Clip("Disappeare", 0.5f, "Disappeare"));
        Source(bush, "rustle", 1f);

        GameObject rooster = Child(middle, "Rooster");
        rooster.AddComponent<SimpleClickableObject>();
        rooster.AddComponent<Collider2D>();
        Animated(rooster, Clip("Activate", 1f, null, "Empty"));
        Source(rooster, "cock_a_doodle", 2f);

        var clouds = Child(back, "Clouds").AddComponent<CloudsController>();
        clouds.clouds = new[] { Child(clouds.gameObject, "Cloud1"), Child(clouds.gameObject, "Cloud2") };
        clouds.clouds[0].transform.localPosition = new Vector3(-5f, 3f, 0f);
        clouds.clouds[1].transform.localPosition = new Vector3(12.5f, 2f, 0f);
        Child(back, "Mill").AddComponent<MillRotate>();
        Animated(Child(back, "Fire"), Clip("fire2", 1f)).gameObject.AddComponent<Fire>().fireAnumNumber = 2;
        Animated(Child(back, "Eyes"), Clip("flashlight", 1f)).gameObject.AddComponent<EyeFlashlight>().delayBeforeStart = 1f;
    }

    // ---------------------------------------------------------------- parts

    static void Settings(WindowsController windows)
    {
        WindowGUI window = Window(windows, "settingsWindow", "SettingsWindow");
        var settings = new GameObject("SettingsController").AddComponent<SettingsController>();
        settings.musicSlider = Slider(window, "MusicSlider", settings.TryNewMusicVolume);
        settings.soundsSlider = Slider(window, "SoundsSlider", settings.TryNewSoundsVolume);
        settings.speechSlider = Slider(window, "SpeechSlider", settings.TryNewSpeechVolume);
        Button("Save", window.transform, settings.SaveAndApplyNewSettings, windows.HideActiveWindow);
        Button("Cancel", window.transform, settings.DenyNewSettings, windows.HideActiveWindow);
    }

    static Slider Slider(WindowGUI window, string name, UnityAction onMove)
    {
        var slider = Child(window.gameObject, name).AddComponent<Slider>();
        slider.onValueChanged.AddListener(value => onMove());
        return slider;
    }

    /// <summary>A window whose HideWindow clip calls DeactivateWindow at its end, on unscaled time.</summary>
    static WindowGUI Window(WindowsController windows, string field, string name)
    {
        var window = new GameObject(name).AddComponent<WindowGUI>();
        Animated(window.gameObject, Clip("ShowWindow", 0.3f), Clip("HideWindow", 0.3f, "DeactivateWindow")).updateMode = AnimatorUpdateMode.UnscaledTime;
        Engine.SetField(windows, field, window);
        return window;
    }

    static void Camera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
    }

    static void Decoration(string name, Vector3 position)
    {
        var decoration = new GameObject(name) { tag = DecorationController.TAG_DECORATION };
        decoration.transform.position = position;
        foreach (string layer in new[] { DecorationController.BACK_LAYER_NAME, DecorationController.MIDDLE_LAYER_NAME, DecorationController.FRONT_LAYER_NAME })
        {
            Child(decoration, layer);
        }
    }

    static GameObject Layer(string decoration, string layer) { return GameObject.Find(decoration).transform.Find(layer).gameObject; }

    static GameObject Actor(GameObject g)
    {
        g.tag = "Actor";
        g.AddComponent<Actor>();
        Animated(g);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Collider2D>();
        return g;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static Button Button(string name, Transform parent, params UnityAction[] onClick)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.transform.SetParent(parent, false);
        foreach (UnityAction action in onClick) button.onClick.AddListener(action);
        return button;
    }

    static Animator Animated(GameObject g, params AnimationClip[] clips)
    {
        var animator = g.AddComponent<Animator>();
        animator.runtimeAnimatorController = new RuntimeAnimatorController(clips) { defaultState = "Empty" };
        return animator;
    }

    /// <summary>A placeholder clip; the event, if any, is sent at its end.</summary>
    static AnimationClip Clip(string name, float length, string eventAtEnd = null, string next = null)
    {
        var clip = new AnimationClip { name = name, length = length, nextState = next };
        if (eventAtEnd != null) clip.AddEvent(new AnimationEvent { functionName = eventAtEnd, time = length });
        return clip;
    }

    static AudioClip Sound(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 100), 1, 100, false); }

    static AudioSource Source(GameObject g, string clip, float seconds)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = Sound(clip, seconds);
        return source;
    }
}
