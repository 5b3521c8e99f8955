// The scenes that the engine's editor would hold, in build order: each makes the objects, tags, layers,
// components and fields that the game's scripts look up, with blank placeholders for art and sound.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and registers the builders with Host in build order: index 0
/// is the title, 1 is the first hole (named Main), 2 to 30 are hole2 to hole30 and 31 is the
/// ending. Host runs a builder when its scene loads. The builders share Common (every scene) and
/// Background (title and holes). They compose objects through Make, UI, Place, Button and Text, and
/// wire script fields either directly or by name through Set. The hole scenes differ only in
/// hole2's bar angle.
/// </summary>
public static class Scenes
{
    static bool registered;

    public static void Register()
    {
        // Program.Start may run more than once; without this guard each run would append another
        // full set of scenes to Host's list.
        if (registered) return;
        registered = true;
        Host.AddScene("title", Title);
        Host.AddScene("Main", Hole);
        // The Bar is found after Hole has made it, so its angle is overridden with 30 for this
        // scene only.
        Host.AddScene("hole2", () => { Hole(); GameObject.Find("Bar").GetComponent<BarController>().angle = 30; });
        // 3 to 30 inclusive makes 28 identical scenes, which puts the ending at index 31.
        for (int hole = 3; hole <= 30; hole++) Host.AddScene("hole" + hole, Hole);
        Host.AddScene("ending", Ending);
    }

    static GameObject Make(string name, GameObject parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject UI(string name, GameObject parent, params Type[] types)
    {
        Type[] all = new Type[types.Length + 1];
        types.CopyTo(all, 0);
        // RectTransform is appended last: UI("X", p, typeof(Image)) asks for Image, then
        // RectTransform.
        all[types.Length] = typeof(RectTransform);
        return Make(name, parent, all);
    }

    static GameObject Place(GameObject go, float x, float y, string tag = null)
    {
        go.transform.position = new Vector3(x, y, 0);
        // A null tag leaves the object's tag as created.
        if (tag != null) go.tag = tag;
        return go;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Blank placeholder clips, each with a fixed length of 0.2 s.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name, length = 0.2f }; }

    static Sprite Art(string name) { return new Sprite { name = name }; }

    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject go = UI(name, parent, typeof(Image), typeof(Button));
        // A null listener leaves onClick empty; Image_Yubi gets its listener afterwards, and
        // Button_Penalty gets none.
        if (onClick != null) go.GetComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static GameObject Text(string name, GameObject parent) { return UI(name, parent, typeof(Text)); }

    /// <summary>A field that the scene file would set, by name, on each component that has it.</summary>
    static void Set(GameObject go, string field, object value)
    {
        // GetField without binding flags sees only public fields. Components without the field are
        // skipped, and a value of the wrong type makes SetValue throw ArgumentException.
        foreach (Component c in go.GetComponents<Component>())
            c.GetType().GetField(field)?.SetValue(c, value);
    }

    static void Common()
    {
        // The controller shares its object with three AudioSources; its clips are placeholders
        // named after their fields.
        AudioController audio = Make("AudioController", null, typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioController)).GetComponent<AudioController>();
        audio.fx_ob = Clip("fx_ob");
        audio.fx_stuck = Clip("fx_stuck");
        audio.fx_cupin = Clip("fx_cupin");
        audio.fx_button_click = Clip("fx_button_click");
    }

    static void Background()
    {
        Make("BGCamera", null, typeof(BGCameraController));
        GameObject cloud = Make("cloud", null, typeof(SpriteRenderer), typeof(BGCloudController));
        // Once removed from the scene's roots, the cloud is kept only as a template, held in
        // Background's goCloud for Instantiate to clone.
        Host.Prefab(cloud);
        Make("Background", null, typeof(BackGroundController)).GetComponent<BackGroundController>().goCloud = cloud;
    }

    /// <summary>Score/Hole_1..30, each an Image (half transparent) with a Text and an inactive Star.</summary>
    static GameObject Board(GameObject board)
    {
        GameObject score = UI("Score", board);
        for (int hole = 1; hole <= 30; hole++)
        {
            GameObject go = UI("Hole_" + hole, score, typeof(Image));
            go.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            Text("Text", go);
            Inactive(UI("Star", go, typeof(Image)));
        }
        // Returns the Score container rather than the board, so the hole scene can hang Text_Total
        // under it.
        return score;
    }

    static void Title()
    {
        Common();
        Make("Init", null, typeof(InitController));
        Place(Make("Main Camera", null), 0, 0, "MainCamera");
        Background();
        Place(Make("Title", null, typeof(Animator)), 0, 0, "Title");

        GameObject canvas = UI("Canvas", null);
        TitleController title = canvas.AddComponent<TitleController>();
        title.sprVolume_0 = Art("volume_0");
        title.sprVolume_1 = Art("volume_1");
        title.sprVolume_2 = Art("volume_2");
        title.clipButtonClick = Clip("button_click");
        Button("Button_Start", canvas, title.OnTitleStart);
        Button("Button_Option", canvas, title.OnTitleOption);
        Button("Button_Volume", canvas, title.OnOptionVolume);
        // The leaderboard button exists but is not interactable, so the host's click command does
        // nothing on it.
        Button("Button_Leaderboard", canvas, title.OnClickLeaderboard).GetComponent<Button>().interactable = false;
        Button("Button_Highscore", canvas, title.OnButtonHighscoreOpen);
        Inactive(UI("OptionTint", canvas, typeof(Image)));
        GameObject option = UI("OptionGroup", canvas);
        UI("Slider", option, typeof(Slider));
        Button("Button_Back", option, title.OnTitleOptionBack);
        // OptionGroup is filled while active and then switched off, so its Slider and Back button
        // start hidden with it.
        Inactive(option);
        Text("Text_ScoreValue", UI("Image_Score", canvas, typeof(Image)));
        Board(UI("ScoreBoard", canvas, typeof(Animator)));

        int ground = LayerMask.NameToLayer("Ground");
        // Set puts the clip in any public clipShoot field of DemoBar's components.
        Set(Place(Make("DemoBar", null, typeof(BoxCollider2D), typeof(DemoBarController)), 0, 2), "clipShoot", Clip("shoot"));
        Place(Make("DemoBall", null, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DemoBallController)), 0, 3, "Player");
        // Only the demo ground and the demo hole go on the Ground layer; the bar, ball and sound
        // hit keep the layer they were made with.
        Place(Make("DemoGround", null, typeof(BoxCollider2D), typeof(DemoGroundController)), 4, 0).layer = ground;
        Place(Make("DemoHole", null, typeof(BoxCollider2D), typeof(DemoHoleController)), 8, 0).layer = ground;
        Place(Make("DemoSoundHit", null, typeof(BoxCollider2D), typeof(DemoSoundHitController)), -4, 0);
    }

    static void Hole()
    {
        Common();
        Make("GameController", null, typeof(GameController)).tag = "GameController";
        Make("Main Camera", null, typeof(CameraController)).tag = "MainCamera";
        Background();

        GameObject ball = Make("Ball", null, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(BallController));
        ball.tag = "Player";
        // trail hangs under the ball, and both eyes hang under the trail, inactive.
        GameObject trail = Make("trail", ball);
        Inactive(Make("eyeL", trail));
        Inactive(Make("eyeR", trail));
        BarController bar = Place(Make("Bar", null, typeof(BoxCollider2D), typeof(BarController)), 5.8f, 2.5f, "Bar").GetComponent<BarController>();
        bar.power_h = 500;
        bar.power_v = 500;
        bar.clipShoot = Clip("shoot");
        GameObject safty = Make("SaftyBar", null, typeof(SaftyBarController));
        safty.tag = "SaftyBar";
        safty.GetComponent<SaftyBarController>().clipLaunch = Clip("launch");
        for (int i = 1; i <= 3; i++) Make("safty_" + i, safty);
        // hole_point, placed at (-12, 0) under the unplaced ground_hole, lines up below the Hole
        // at (-12, 0.5).
        Place(Make("hole_point", Make("ground_hole", null)), -12, 0);

        HoleController hole = Place(Make("Hole", null, typeof(BoxCollider2D), typeof(HoleController)), -12, 0.5f).GetComponent<HoleController>();
        hole.clipInNormal = Clip("in_normal");
        hole.clipInDirect = Clip("in_direct");
        Make("FireFlower", hole.gameObject, typeof(ParticleSystem));
        Make("SmallFlower", hole.gameObject, typeof(ParticleSystem));

        Type[] grounds = { typeof(FairwayController), typeof(GreenController), typeof(BrickController), typeof(SandController), typeof(DeathwormController),
            typeof(SawBlockController), typeof(SyarinBlockController), typeof(BlockCurseController), typeof(FlagPoleController) };
        int layer = LayerMask.NameToLayer("Ground");
        // Nine ground kinds in a row two units apart, each 2 by 1, so neighbours meet: i = 0 puts
        // Fairway at x = -14, i = 1 puts Green at -12 under the Hole, and i = 8 puts FlagPole at
        // 2.
        for (int i = 0; i < grounds.Length; i++)
        {
            // The object takes the type's name without Controller, so SandController makes Sand,
            // whose hit clip is named hit_Sand.
            string name = grounds[i].Name.Replace("Controller", "");
            GameObject go = Place(Make(name, null, typeof(BoxCollider2D), grounds[i]), -14 + 2 * i, 0);
            go.layer = layer;
            go.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
            Set(go, "clipHit", Clip("hit_" + name));
        }
        // Find succeeds here only because the loop above has just made the Sand block.
        Make("Particle", GameObject.Find("Sand"), typeof(ParticleSystem));
        Set(Place(Make("Rough", null, typeof(BoxCollider2D), typeof(RoughController)), -6, 1), "clipHit", Clip("hit_Rough"));
        Set(Place(Make("Flag", null, typeof(BoxCollider2D), typeof(FlagController)), -12, 1.5f), "clipHit", Clip("hit_Flag"));
        Make("Syarin", null, typeof(SyarinController));
        ScrollViewController scroll = Make("ScrollView", null, typeof(ScrollViewController)).GetComponent<ScrollViewController>();
        scroll.move_limit_from = new Vector2(-20, 0);
        scroll.move_limit_to = new Vector2(10, 10);

        GameObject canvas = UI("Canvas", null);
        canvas.tag = "MainUI";
        MenuButtonController menu = canvas.AddComponent<MenuButtonController>();
        menu.clipScoreBoard = Clip("scoreboard");
        Text("Text_Message", canvas);
        Text("Text_Score", canvas);
        UI("Text_Debug", canvas, typeof(Text), typeof(DebugController));
        Button("Button_Start", canvas, menu.OnClickStart);
        Button("Button_NextStage", canvas, menu.OnClickNextStage);
        Button("Button_Penalty", canvas, null);
        Button("Button_Title", canvas, menu.OnClickExit);
        Button("Button_Replay", canvas, menu.OnClickReplace);
        Button("Button_ScoreBoard", canvas, menu.OnClickScoreBoard);
        Button("Button_Share", canvas, menu.OnSocialShare);
        Text("Text_Stage", UI("Image_Stage", canvas, typeof(Image)));
        GameObject life = UI("Life", canvas);
        for (int i = 1; i <= 3; i++) UI("Image_Stock_" + i, life, typeof(Image));
        GameObject guide = UI("PreviewGuide", canvas, typeof(CanvasGroup), typeof(ArrowAnimation));
        // Each Arrow_ image goes into the matching public field goArrowL, goArrowT, goArrowR or
        // goArrowB, on whichever of the guide's components has it.
        foreach (string side in new[] { "L", "T", "R", "B" }) Set(guide, "goArrow" + side, UI("Arrow_" + side, guide, typeof(Image)));
        UI("Image_Gauge", UI("AngleInstrument", canvas, typeof(InstrumentAnime)), typeof(Image));
        GameObject yubi = Button("Image_Yubi", canvas, null);
        // The YubiEvent is added and its deactivate hooked to the click in one step, before the
        // button is hidden.
        yubi.GetComponent<Button>().onClick.AddListener(yubi.AddComponent<YubiEvent>().deactivate);
        Inactive(yubi);
        // Inactive returns its object, so the covered board is stored in the menu and hidden at
        // once.
        menu.goScoreBoardCovered = Inactive(UI("ScoreBoardCovered", canvas, typeof(Image)));
        GameObject option = UI("Option", canvas, typeof(Animator));
        Button("Button_Resume", option, menu.OnClickScoreResume);
        Button("Button_Exit", option, menu.OnClickExit);
        // Board returns Option/ScoreBoard/Score, so Text_Total sits beside the thirty Hole_
        // entries.
        Text("Text_Total", Board(UI("ScoreBoard", option, typeof(ScoreController))));
    }

    static void Ending()
    {
        Common();
        // The ending holds only the common audio and a canvas whose EndingController handles the
        // close button's click.
        GameObject canvas = UI("Canvas", null, typeof(EndingController));
        Text("Text_Title", canvas);
        Button("Button_Close", canvas, canvas.GetComponent<EndingController>().OnButtonClose);
    }
}
