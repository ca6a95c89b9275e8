// The host's part: builds each scene as Unity would load it, with the objects and field values
// that the scripts use.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Thirty frames a second, so each frame is about 0.033 s; Host.Run(3, FRAME) steps t from one
    /// frame while t stays below 3 plus half a frame, which gives exactly 90 frames.
    /// </summary>
    public const float FRAME = 1 / 30f;

    /// <summary>
    /// Host.Build quietly builds nothing for a name with no builder, so every scene name a script
    /// loads, such as the "Menu" given to WelcomeScreen, must match one of these keys. The two
    /// score scenes share Score, which gets the mode's scene name and a number for
    /// ShopActor.GameMode.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Welcome", Welcome);
        Host.AddScene("Tutorial", Tutorial);
        Host.AddScene("Menu", Menu);
        Host.AddScene("Wordy", Wordy);
        Host.AddScene("Ultimate", Ultimate);
        Host.AddScene("WordyScore", () => Score("Wordy", 1));
        Host.AddScene("UltimateScore", () => Score("Ultimate", 4));
        Host.AddScene("Achievements", Achievements);
    }

    static void Welcome()
    {
        GameObject welcome = Make("Welcome");
        // Only the welcome and menu scenes set IsStart on their StoreData; the other scenes leave
        // it at its default.
        welcome.AddComponent<StoreData>().IsStart = true;
        WelcomeScreen screen = welcome.AddComponent<WelcomeScreen>();
        screen.Transition = Transition();
        screen.Timer = 3;
        screen.SceneNameChange = "Menu";
        screen.Tutorial = "Tutorial";
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicBehaviour>();
    }

    static void Tutorial()
    {
        GameObject owner = Make("Tutorial");
        TutorialBehaviour tutorial = owner.AddComponent<TutorialBehaviour>();
        owner.AddComponent<AchievementActor>();
        owner.AddComponent<StoreData>();
        ButtonOptions options = owner.AddComponent<ButtonOptions>();
        // Each scene chooses what Escape does through this Status: ReturnToMain here and on the
        // score and achievement scenes, Exit on the menu, Game on the boards.
        owner.AddComponent<BackKey>().Status = BackKey.State.ReturnToMain;
        // Ten pictures, Digit0 to Digit9, hang under the tutorial object with sprites named "0" to
        // "9".
        for (int digit = 0; digit < 10; digit++)
            Picture("Digit" + digit, "" + digit, owner);
        // One Transition object serves both components, so they share the same overlay.
        tutorial.Transition = options.Transition = Transition();
        // The out arguments write the hands straight into the tutorial's fields; this clock has no
        // icon and no flying parts.
        tutorial.Clock = Clock(out tutorial.HourHand, out tutorial.MinuteHand);
        tutorial.TutorialBox = Make("TutorialBox");
        tutorial.Tutorial1 = Label("Tutorial1", "Tap HOUR three times", tutorial.TutorialBox).gameObject;
        // Tutorial2 starts inactive, while Tutorial1 shows first.
        tutorial.Tutorial2 = Label("Tutorial2", "Now tap MINUTE three times", tutorial.TutorialBox, false).gameObject;
        // The second box is made inactive, so Tutorial3 and the time sprites under it stay hidden
        // in the hierarchy even though their own flags are on.
        tutorial.TutorialBox2 = Make("TutorialBox2", null, false);
        tutorial.Tutorial3 = Label("Tutorial3", "Set the clock to this time and tap CHECK", tutorial.TutorialBox2).gameObject;
        tutorial.Tutorial4 = Label("Tutorial4", "Well done!", tutorial.TutorialBox2, false).gameObject;
        tutorial.TimeSprite = Make("TimeSprite", tutorial.TutorialBox2, false);
        tutorial.HourSprite1 = Picture("HourSprite1", null, tutorial.TimeSprite);
        tutorial.HourSprite2 = Picture("HourSprite2", null, tutorial.TimeSprite);
        tutorial.MinuteSprite1 = Picture("MinuteSprite1", null, tutorial.TimeSprite);
        tutorial.MinuteSprite2 = Picture("MinuteSprite2", null, tutorial.TimeSprite);
        // This CheckButton is a root object made inactive, unlike the one in Ultimate, which
        // starts active.
        tutorial.CheckButton = Make("CheckButton", null, false);
        tutorial.NeverShow = Picture("NeverShow", null);
        // Sprites made with a name alone; no object carries them until a script puts them on one.
        tutorial.ShowTutorial = Art("ShowTutorial");
        tutorial.NoTutorial = Art("NoTutorial");
        tutorial.HourSFX = Sound("HourSFX");
        tutorial.MinuteSFX = Sound("MinuteSFX");
        tutorial.ScoreSFX = Sound("ScoreSFX");
        tutorial.WrongSFX = Sound("WrongSFX");
        // Made with Host.Prefab, so the halo is a template that stays inactive in the hierarchy
        // and only its copies appear.
        tutorial.ScoreEffect = Halo("ScoreEffect");
    }

    static void Menu()
    {
        GameObject menu = Make("Menu");
        menu.AddComponent<StoreData>().IsStart = true;
        StartGame start = menu.AddComponent<StartGame>();
        ButtonOptions options = menu.AddComponent<ButtonOptions>();
        menu.AddComponent<AudioSource>();
        menu.AddComponent<BackKey>().Status = BackKey.State.Exit;
        options.Transition = Transition();
        GameObject icon = Make("Icon");
        icon.AddComponent<SpriteRenderer>();
        icon.AddComponent<IconChange>();
        // Here the icon is moved under the clock before the hands are made, so the clock's
        // children run Icon, HourHand, MinuteHand, then Bell, Rim, Numbers and Feet from Parts.
        // The hands are thrown away because StartGame takes only the clock.
        start.Clock = Clock(out _, out _, icon);
        Parts(start.Clock);
        start.Halo = Halo("Halo");
        start.SpawnTime = 3;
        start.Classic = "Classic";
        start.Wordy = "Wordy";
        start.Fade = "Fade";
        start.Math = "Math";
        start.Ultimate = "Ultimate";
        GameObject canvas = Make("Canvas");
        start.PlayButton = Make("PlayButton", canvas);
        // The Renderer's material name is what Look prints for this button.
        start.PlayButton.AddComponent<Renderer>().material = new Material { name = "PlayMat" };
        start.PlayButton.AddComponent<PlayButtonAnimation>();
        options.SoundIcon = Picture("SoundIcon", null, canvas);
        options.MusicIcon = Picture("MusicIcon", null, canvas);
        options.SoundOn = Art("SoundOn");
        options.SoundOff = Art("SoundOff");
        options.MusicOn = Art("MusicOn");
        options.MusicOff = Art("MusicOff");
        // ModesList starts inactive, so the five mode labels under it stay hidden until it is
        // switched on.
        start.ModesList = Make("ModesList", canvas, false);
        foreach (string mode in new[] { "CLASSIC", "WORDY", "FADE", "MATH", "ULTIMATE" })
            Label(mode, mode, start.ModesList);
        options.HelpPanel = Label("HelpPanel", "Turn the hands to the time shown, then tap CHECK", canvas).gameObject;
        // The shop gets the same clock and icon renderer that StartGame uses, so both work on one
        // set of objects.
        ShopActor shop = Shop(menu, canvas, 0);
        shop.Clock = start.Clock;
        shop.Icon = icon.GetComponent<SpriteRenderer>();
        // On this canvas PlayButton, SoundIcon, MusicIcon, ModesList and HelpPanel come before
        // ShopPanel.
        shop.ExtraCanvasObjects = 3;
    }

    static void Wordy()
    {
        GameObject game = Make("Game");
        // The mode and all of Board's components sit on the one Game object.
        Board(game, game.AddComponent<WordyMode>(), "WordyScore");
    }

    static void Ultimate()
    {
        GameObject game = Make("Game");
        UltimateMode mode = game.AddComponent<UltimateMode>();
        // Board has to run first: it fills GeneratedTimeText, and the next line adds the Fade
        // Animator to that label's object.
        Board(game, mode, "UltimateScore");
        mode.Fade = mode.GeneratedTimeText.gameObject.AddComponent<Animator>();
        mode.CheckButton = Make("CheckButton");
        mode.WaitTime = 2;
        mode.FadeTemp = Sound("FadeTemp");
    }

    /// <summary>
    /// What both modes have, under the same field names: the timer, save, achievements, Back and
    /// the lost game's sound beside the mode, the clock, the texts, the timer bar and the prefabs.
    /// </summary>
    static void Board(GameObject game, dynamic mode, string scoreScene)
    {
        // Because mode is dynamic, each field below is bound by name at run time, so a mode class
        // without one of these fields fails only when its scene is built.
        TimeBehaviour time = game.AddComponent<TimeBehaviour>();
        game.AddComponent<StoreData>();
        game.AddComponent<AchievementActor>();
        game.AddComponent<BackKey>().Status = BackKey.State.Game;
        game.AddComponent<AudioSource>();
        time.SceneName = scoreScene;
        time.TimeToChange = 2;
        time.Transition = Transition();
        time.Timer = Picture("TimerBar", null);
        // The mode's TimerBar is the very object whose Image TimeBehaviour holds as its Timer.
        mode.TimerBar = time.Timer.gameObject;
        // The debug label starts inactive and empty.
        mode.DebugTimeText = Label("DebugTimeText", "", null, false);
        mode.GeneratedTimeText = Label("TimeText", "", null);
        mode.ScoreText = Label("ScoreText", "0", null);
        // A field reached through dynamic cannot be passed as out, so the hands go through locals
        // first. With no icon, HourHand is child 0 and MinuteHand child 1, ahead of the parts.
        mode.Clock = Clock(out GameObject hourHand, out GameObject minuteHand);
        mode.HourHand = hourHand;
        mode.MinuteHand = minuteHand;
        Parts(mode.Clock);
        mode.SpeedObject = Make("Speed").AddComponent<Animator>();
        mode.LevelOne = 10;
        mode.LevelTwo = 7;
        mode.LevelThree = 5;
        mode.PenaltyPos = Make("PenaltyPos").transform;
        mode.PenaltyPrefab = Penalty();
        mode.HourSFX = Sound("HourSFX");
        mode.MinuteSFX = Sound("MinuteSFX");
        mode.ScoreSFX = Sound("ScoreSFX");
        mode.WrongSFX = Sound("WrongSFX");
        mode.ScoreEffect = Halo("ScoreEffect");
    }

    /// <summary>
    /// RestartButton gets the mode's own scene name, "Wordy" or "Ultimate", so a restart rebuilds
    /// that board.
    /// </summary>
    static void Score(string mode, int gameMode)
    {
        GameObject score = Make("Score");
        score.AddComponent<StoreData>();
        ShowScore show = score.AddComponent<ShowScore>();
        score.AddComponent<RestartButton>().SceneName = mode;
        score.AddComponent<ButtonOptions>().Transition = Transition();
        score.AddComponent<BackKey>().Status = BackKey.State.ReturnToMain;
        GameObject canvas = Make("Canvas");
        show.Score = Label("ScoreText", "", canvas);
        // Here ScoreText is the only object on the canvas ahead of ShopPanel.
        Shop(score, canvas, gameMode).ExtraCanvasObjects = 1;
    }

    /// <summary>
    /// This scene makes no visible objects, only the buttons' handler and Back.
    /// </summary>
    static void Achievements()
    {
        GameObject achievements = Make("Achievements");
        achievements.AddComponent<ButtonOptions>().Transition = Transition();
        achievements.AddComponent<BackKey>().Status = BackKey.State.ReturnToMain;
    }

    /// <summary>
    /// The background shop, last on the canvas: a title and the currency, then the items. The
    /// first item, owned from the start, is the default background.
    /// </summary>
    static ShopActor Shop(GameObject owner, GameObject canvas, int gameMode)
    {
        ShopActor shop = owner.AddComponent<ShopActor>();
        shop.Canvas = canvas;
        shop.GameMode = gameMode;
        // The panel starts inactive, so the title, currency and items under it stay hidden until
        // it is switched on.
        shop.ShopPanel = Make("ShopPanel", canvas, false);
        Label("Title", "SHOP", shop.ShopPanel);
        shop.CurrencyText = Label("CurrencyText", "", shop.ShopPanel);
        // Clock costs 0, Wood 10 and Night 25.
        Item(shop.ShopPanel, "Clock", 0);
        Item(shop.ShopPanel, "Wood", 10);
        Item(shop.ShopPanel, "Night", 25);
        // The quad starts with a material named like the first item's, but it is a separate
        // Material instance.
        shop.Quad = Make("Quad").AddComponent<Renderer>();
        shop.Quad.material = new Material { name = "ClockMat" };
        return shop;
    }

    /// <summary>
    /// From the name each tile gets its names: "Wood" gives the object WoodItem, the material
    /// WoodMat and the icon sprite WoodIcon. The Lock label is left empty.
    /// </summary>
    static void Item(GameObject panel, string name, int price)
    {
        GameObject tile = Make(name + "Item", panel);
        tile.AddComponent<Image>();
        ShopItem item = tile.AddComponent<ShopItem>();
        item.Mat = new Material { name = name + "Mat" };
        item.Price = price;
        Picture("ItemIcon", name + "Icon", tile);
        item.Lock = Label("Lock", "", tile).gameObject;
    }

    /// <summary>The clock with its Animator: the icon if there is one, then the two hands.</summary>
    static GameObject Clock(out GameObject hourHand, out GameObject minuteHand, GameObject icon = null)
    {
        // Every caller gets a clock with an Animator; the icon, when one is given, becomes its
        // first child.
        GameObject clock = Make("Clock");
        clock.AddComponent<Animator>();
        icon?.transform.SetParent(clock.transform);
        hourHand = Make("HourHand", clock);
        minuteHand = Make("MinuteHand", clock);
        return clock;
    }

    /// <summary>The parts that fly off the clock, each with a Rigidbody, some animated.</summary>
    static void Parts(GameObject clock)
    {
        foreach (string name in new[] { "Bell", "Rim", "Numbers", "Feet" }) {
            GameObject part = Make(name, clock);
            // Kinematic, so the parts hold their places until a script changes that.
            part.AddComponent<Rigidbody>().isKinematic = true;
            // Only Bell and Rim get an Animator.
            if (name == "Bell" || name == "Rim")
                part.AddComponent<Animator>();
        }
    }

    /// <summary>Every transition goes through this object; child 0 holds the overlay's Image and Animator.</summary>
    static ChangeScene Transition()
    {
        // Each call makes a new root object, so every scene owns its own transition. The overlay
        // is made first, which makes it child 0.
        GameObject transition = Make("Transition");
        GameObject overlay = Make("Overlay", transition);
        // raycastTarget is switched off on the overlay.
        overlay.AddComponent<Image>().raycastTarget = false;
        overlay.AddComponent<Animator>();
        return transition.AddComponent<ChangeScene>();
    }

    static GameObject Halo(string name)
    {
        GameObject halo = Host.Prefab(name);
        // The Clock field of this ScoreBehaviour is left null, and its Update reads
        // Clock.transform, so each copy needs Clock set before its first frame.
        halo.AddComponent<ScoreBehaviour>();
        return halo;
    }

    static GameObject Sound(string name)
    {
        GameObject sound = Host.Prefab(name);
        // Play is called once here, on the template, before any copy exists.
        sound.AddComponent<AudioSource>().Play();
        return sound;
    }

    static GameObject Penalty()
    {
        GameObject penalty = Host.Prefab("Penalty");
        penalty.AddComponent<Image>();
        return penalty;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        // With no parent the object is a root; at a scene change Host removes every root that is
        // not kept, and its children go with it.
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, string text, GameObject parent, bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, string sprite, GameObject parent = null)
    {
        Image picture = Make(name, parent).AddComponent<Image>();
        // A null name leaves the Image without a sprite, and then Look prints no sprite for it.
        picture.sprite = sprite == null ? null : Art(sprite);
        return picture;
    }

    /// <summary>
    /// A Sprite with only its name set, which is all that Look prints.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
}
