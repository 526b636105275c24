// The host's part (not the engine's or the maker's code): the game's scene and prefabs built in code
// as blank placeholders carrying exactly the components, fields, names, layers, tags and colliders
// that the game's scripts read, and the prefabs registered where GamePool and GameRegion load them.
using System.Collections.Generic;
using DD;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds everything under two inactive roots, so no component wakes before its fields are filled;
/// activating the scene root last then wakes them together.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Layer indices placed on the colliders that need them: floor blocks, the end character, wall
    /// blocks and spheres, and the running man.
    /// </summary>
    const int FloorLayer = 10, EndLayer = 11, WallLayer = 12, ManLayer = 16;

    /// <summary>
    /// Parent of every template; its holder stays inactive, so templates never run Awake or Update
    /// themselves. Prefab needs it, so Build sets it before any builder runs.
    /// </summary>
    static Transform prefabs;

    /// <summary>The element on screen that calls each UIRoot button handler.</summary>
    public static readonly Dictionary<string, RectTransform> Buttons = new Dictionary<string, RectTransform>();

    /// <summary>
    /// Passing false to SetParent keeps the local position, rotation and scale at their defaults
    /// instead of converting from world space; a null parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// The coin is the only caller that passes trigger true; every other box is solid.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
        return box;
    }

    static void Mesh(GameObject go, string material)
    {
        go.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = material } };
    }

    /// <summary>
    /// A path registers the template with Resources, so Resources.Load and DDPool.Spawn can find it
    /// by that path; templates with no path are reachable only through the fields they are assigned
    /// to.
    /// </summary>
    static GameObject Prefab(string name, string path = null)
    {
        var go = Make(name, prefabs);
        if (path != null) Resources.Add(path, go);
        return go;
    }

    static T Prefab<T>(string name, string path = null) where T : Component, new() => Prefab(name, path).AddComponent<T>();

    static Sprite Sprite(string name) => new Sprite { name = name };

    /// <summary>Builds the scene and starts it: every object awakes, as when the engine loads it.</summary>
    public static void Build()
    {
        // Both roots start inactive, so the builders can add components and set fields before
        // anything wakes.
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        prefabs = holder.transform;
        var scene = new GameObject("Scene");
        scene.SetActive(false);
        // BuildPool must come before BuildGame, which loads the GameLine template from Resources
        // by the path BuildPool registers.
        BuildPool();
        BuildGame(scene.transform);
        BuildUI(scene.transform);
        Make("EventSystem", scene.transform).AddComponent<EventSystem>();
        Make("BannerAd", scene.transform).AddComponent<ShowBannerAd>();
        // Activating the root wakes every object under it at once, with all fields already set.
        scene.SetActive(true);
    }

    static GameObject Shape(string name, ItemShape.ShapeType type, bool wall)
    {
        // The path Prefabs/NAME is what GamePool's block spawners load.
        var go = Prefab(name, "Prefabs/" + name);
        go.AddComponent<ItemShape>().type = type;
        // Wall blocks get the Touch tag and a box sized by the column half-extents; floor blocks
        // use the row half-extents. In both cases each half-extent is doubled to get the full
        // size, with depth 1.
        if (wall)
        {
            go.layer = WallLayer;
            go.tag = "Touch";
            Box(go, new Vector3(DALTELIO_Data.col_half_width * 2, DALTELIO_Data.col_half_high * 2, 1), Vector3.zero);
        }
        else
        {
            go.layer = FloorLayer;
            Box(go, new Vector3(DALTELIO_Data.row_half_width * 2, DALTELIO_Data.row_half_high * 2, 1), Vector3.zero);
        }
        // Three empty children named S1, S2 and S3 sit under each block.
        foreach (var s in new[] { "S1", "S2", "S3" }) Make(s, go.transform);
        return go;
    }

    static ParticleSystem Effect(string name) => Prefab<ParticleSystem>(name, "Effects/" + name);

    static void BuildPool()
    {
        Shape("Bottom", ItemShape.ShapeType.Bottom, false);
        Shape("Bottom_Disappear", ItemShape.ShapeType.Bottom_Disappear, false);
        Shape("Left", ItemShape.ShapeType.Left, true);
        Shape("Left_Disappear", ItemShape.ShapeType.Left_Disappear, true);
        Shape("Right", ItemShape.ShapeType.Right, true);
        Shape("Right_Disappear", ItemShape.ShapeType.Right_Disappear, true);

        // Each effect becomes a ParticleSystem template under Effects/NAME, the paths GamePool's
        // effect spawners load.
        foreach (var name in new[] { "HuiChen", "ShiTou", "ColorStars", "Firework", "LoveBoom", "SentDoor", "PlaneSmoke", "地图掉落" })
            Effect(name);
        // Registers firework1 through firework7, the range that Spawn_Firework1_7 draws from.
        for (int i = 1; i <= 7; i++) Effect("firework" + i);

        var line = Prefab("GameLine", "Prefabs/GameLine");
        line.AddComponent<LineRenderer>();
        // The four named materials fill GameLine's four material fields.
        var gameLine = line.AddComponent<GameLine>();
        gameLine.mat1 = new Material { name = "line1" };
        gameLine.mat2 = new Material { name = "line2" };
        gameLine.mat3 = new Material { name = "line3" };
        gameLine.mat4 = new Material { name = "line4" };

        var box = Prefab<GameDialogBox>("GameDialogBox", "Prefabs/GameDialogBox");
        box.happy_sprite = Sprite("happy");
        box.love_sprite = Sprite("love");
        box.dialogBox_sprite = Sprite("dialogBox");
        // The dialog box's renderer and text fields point to its own three children, so each
        // pooled copy uses its own parts.
        box.expression = Make("Expression", box.transform).AddComponent<SpriteRenderer>();
        box.text = Make("Text", box.transform).AddComponent<TextMesh>();
        box.dialogBox = Make("Box", box.transform).AddComponent<SpriteRenderer>();
    }

    static GameObject Model(string name)
    {
        var go = Prefab(name);
        go.AddComponent<Animator>();
        go.AddComponent<AnimationEvent>();
        // The body's single material takes the model's name, which tells the four models apart.
        Make("Body", go.transform).AddComponent<SkinnedMeshRenderer>().sharedMaterials = new[] { new Material { name = name } };
        return go;
    }

    static GameObject Sphere(string name)
    {
        var go = Prefab(name);
        go.layer = WallLayer;
        go.tag = "Sphere";
        // A 0.8 cube centred at y 0.4 spans y 0 to 0.8, so the sphere's box rests on its origin.
        Box(go, new Vector3(0.8f, 0.8f, 0.8f), new Vector3(0, 0.4f, 0));
        Mesh(Make("Sphere", go.transform), "sphere");
        Mesh(Make("JianTou", go.transform), "arrow");
        return go;
    }

    static void BuildGame(Transform scene)
    {
        var root = Make("GameRoot", scene).AddComponent<GameRoot>();
        root.gameMap_prefab = Prefab<GameMap>("GameMap");
        root.gameRegion_prefab = Prefab<GameRegion>("GameRegion");
        root.gameFloor_prebfa = Prefab<GameFloor>("GameFloor");
        // The floor template's box is 1 wide and as tall as a row, which is twice row_half_high.
        Box(root.gameFloor_prebfa.gameObject, new Vector3(1, DALTELIO_Data.row_half_high * 2, 1), Vector3.zero);
        root.gameItem_prebfa = Prefab<GameItem>("GameItem");

        var player = Prefab("Player");
        root.player_prefab = player.AddComponent<GamePlayer>();
        player.AddComponent<Trigger_GetCoin>();
        player.AddComponent<Ray_ChangeCamera>();
        player.AddComponent<Ray_EndPlayer>();
        player.AddComponent<Ray_Prop>();
        player.AddComponent<Ray_RunDrop>();
        player.AddComponent<Ray_RunningMan>();
        player.AddComponent<Ray_UpdateCurRegionFloor>();
        player.AddComponent<Ray_forward>();
        // Centre y 0.8 with height 1.6 spans y 0 to 1.6, so the box stands on the player's origin;
        // the end character and the running man use the same layout.
        Box(player, new Vector3(0.4f, 1.6f, 0.4f), new Vector3(0, 0.8f, 0));
        root.player_prefab.ps = Make("Trail", player.transform).AddComponent<ParticleSystem>();

        var end = Prefab("EndCharter");
        end.layer = EndLayer;
        Box(end, new Vector3(0.6f, 1.6f, 0.6f), new Vector3(0, 0.8f, 0));
        root.endCharter_prefab = end.AddComponent<EndCharter>();

        var number = Prefab<GameNumber>("GameNumber");
        // Ten templates named "0" to "9" fill the digit fields g0 to g9 in order.
        var digits = new GameObject[10];
        for (int i = 0; i < 10; i++) digits[i] = Prefab(i.ToString());
        (number.g0, number.g1, number.g2, number.g3, number.g4) = (digits[0], digits[1], digits[2], digits[3], digits[4]);
        (number.g5, number.g6, number.g7, number.g8, number.g9) = (digits[5], digits[6], digits[7], digits[8], digits[9]);
        root.gameNumber_prefab = number;

        var man = Prefab("RunningMan");
        man.layer = ManLayer;
        Box(man, new Vector3(0.4f, 1.6f, 0.4f), new Vector3(0, 0.8f, 0));
        root.runningMan_prefab = man.AddComponent<GameRunningMan>();

        root.gameProp_prefab = Prefab<GameProp>("GameProp");
        root.gameProp_left_sphere = Sphere("LeftSphere");
        root.gameProp_right_sphere = Sphere("RightSphere");
        root.plane_prefab = Prefab<GamePlane>("Plane");
        root.jumpsack_prefab = Prefab<GameJumpSack>("JumpSack");
        root.testCube_prefab = Prefab<TestCube>("TestCube");

        var coin = Prefab("GameCoin", "Prefabs/GameCoin");
        Box(coin, new Vector3(0.5f, 0.5f, 0.5f), Vector3.zero, true);
        root.coin_prefab = coin.AddComponent<GameCoin>();

        // The UI coin and jump-sack templates carry RectTransforms, and their paths are the ones
        // GamePool's UI spawners load under the canvas.
        root.uiCoinPrefab = Prefab("UICoin", "UI/UICoin");
        root.uiCoinPrefab.AddComponent<RectTransform>();
        root.uiCoinPrefab.AddComponent<UICoinRotate>();
        Prefab("UIJumpsack", "UI/UIJumpsack").AddComponent<RectTransform>();

        // Loads the template registered in BuildPool; if BuildPool ran later, this would be null.
        root.line_Prefab = Resources.Load<GameLine>("Prefabs/GameLine");
        root.femaleArr = new[] { Model("Female1"), Model("Female2") };
        root.maleArr = new[] { Model("Male1"), Model("Male2") };

        // Registers six path-only templates, Style1/Top through Style3/Bottom.
        for (int s = 1; s <= 3; s++)
            foreach (var part in new[] { "Top", "Bottom" })
                Prefab("Style" + s + part, "Style" + s + "/" + part);

        var cam = Make("GameCamera", scene);
        cam.AddComponent<Camera>();
        root.gameCam = cam.AddComponent<DALTELIO_Camera>();
        // The scene's camera waits for the player's rays to pick a follow mode.
        root.gameCam.curState = Follow.NONE;
        root.bgCam = Make("BgCamera", scene).AddComponent<BgCamera>();

        var bg = Make("GameBg", scene);
        bg.AddComponent<SpriteRenderer>();
        root.gameBg = bg.AddComponent<GameBg>();
        root.gameBg.arr = new Sprite[5];
        var layers = new BGCloudAndStar[5];
        // Each of the five background layers gets a bg sprite, a Cloud child with BGCloud and two
        // sprite children, and a Star child with a sprite and BGStar.
        for (int i = 0; i < 5; i++)
        {
            root.gameBg.arr[i] = Sprite("bg" + (i + 1));
            layers[i] = Make("BG" + (i + 1), bg.transform).AddComponent<BGCloudAndStar>();
            var cloud = Make("Cloud", layers[i].transform);
            cloud.AddComponent<BGCloud>();
            for (int c = 1; c <= 2; c++) Make("Cloud" + c, cloud.transform).AddComponent<SpriteRenderer>();
            var star = Make("Star", layers[i].transform);
            star.AddComponent<SpriteRenderer>();
            star.AddComponent<BGStar>();
        }
        (root.gameBg.bg1, root.gameBg.bg2, root.gameBg.bg3, root.gameBg.bg4, root.gameBg.bg5) = (layers[0], layers[1], layers[2], layers[3], layers[4]);
    }

    /// <summary>
    /// The active flag decides whether an element shows at start; Host.Click treats an inactive
    /// element as not on screen.
    /// </summary>
    static RectTransform Element(Transform canvas, string name, bool active = true)
    {
        var go = Make(name, canvas);
        var rt = go.AddComponent<RectTransform>();
        go.AddComponent<Image>();
        go.AddComponent<DDPosition>();
        // Every element gets an Image and a DDPosition; the active flag is applied only after the
        // components are added.
        go.SetActive(active);
        return rt;
    }

    static Text Label(Transform canvas, string name)
    {
        var go = Make(name, canvas);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Text>();
    }

    static void BuildUI(Transform scene)
    {
        var canvas = Make("Canvas", scene);
        canvas.AddComponent<RectTransform>();
        var c = canvas.transform;
        var ui = Make("UIRoot", scene).AddComponent<UIRoot>();
        ui.canvas = c;

        ui.title = Element(c, "Title");
        ui.female = Element(c, "Female");
        ui.male = Element(c, "Male");
        ui.taptostart = Element(c, "TapToStart");
        ui.finger = Element(c, "Finger");
        ui.music = Element(c, "Music");
        ui.app = Element(c, "App");
        ui.bird = Element(c, "Bird");
        ui.share = Element(c, "Share");
        ui.facebook = Element(c, "Facebook");
        // The settings buttons' own places, a column above the settings button.
        var column = new[] { ui.music, ui.app, ui.bird, ui.share, ui.facebook };
        // Example: i = 0 puts Music at (-300, -600); each step adds 160, so Facebook at i = 4 sits
        // at (-300, 40).
        for (int i = 0; i < column.Length; i++) column[i].localPosition = new Vector3(-300, -600 + 160 * i, 0);
        ui.setting = Element(c, "Setting");
        ui.comingsoon = Element(c, "ComingSoon", false);
        ui.change = Element(c, "Change");
        ui.collect = Element(c, "Collect");
        ui.banads = Element(c, "BanAds");

        // The mask starts hidden; Host.Tap clicks it only while it shows.
        ui.ButtonPanelMask = Element(c, "ButtonPanelMask", false);
        ui.Pause = Element(c, "Pause", false);
        // Pause is the only element with a Button, so Host.Click's enabled check has an effect
        // only here.
        ui.Pause.gameObject.AddComponent<Button>();
        ui.Level = Element(c, "Level", false);
        ui.Gold = Element(c, "Gold", false);
        ui.Cup = Element(c, "Cup", false);

        var black = Element(c, "BlackPanel");
        // Fully transparent, with raycastTarget off, so the black panel covers the screen without
        // catching taps.
        black.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        black.GetComponent<Image>().raycastTarget = false;
        ui.blackPanel = black.gameObject.AddComponent<BlackPanel>();
        ui.resume = Element(c, "Resume", false);

        ui.congratulation = Element(c, "Congratulation", false);
        ui.tapToNext = Element(c, "TapToNext", false);
        ui.save = Element(c, "Save", false);
        ui.tapToRestart = Element(c, "TapToRestart", false);

        ui.textGold = Label(c, "TextGold");
        ui.textCup = Label(c, "TextCup");
        ui.textLevel = Label(c, "TextLevel");
        ui.textFloor = Label(c, "TextFloor");
        ui.textPl_level = Label(c, "TextPl_Level");
        ui.textPl_complete = Label(c, "TextPl_Complete");
        ui.textPl_Congratulation = Label(c, "TextPl_Congratulation");

        ui.cnTextPl_level = Label(c, "CnTextPl_Level");
        ui.cn_title = Sprite("cn_title");
        ui.loveEffect = Make("LoveEffect", c);
        ui.cn_taptostart = Sprite("cn_taptostart");
        ui.cn_banads = Sprite("cn_banads");
        ui.cnCongratulation = Element(c, "CnCongratulation", false);
        ui.cn_level = Element(c, "CnLevel");
        ui.cn_complete = Element(c, "CnComplete");
        ui.cn_congratulation = Element(c, "CnCongratulationText");
        ui.cn_taptonext = Sprite("cn_taptonext");
        ui.cn_save = Sprite("cn_save");
        ui.cn_taptorestart = Sprite("cn_taptorestart");
        ui.cn_fail_level = Element(c, "CnFailLevel", false);
        ui.cn_fail = Element(c, "CnFail", false);
        ui.cn_fail_level_text = Label(c, "CnFailLevelText");
        ui.CN_胜利加油 = Element(c, "CN_胜利加油").GetComponent<Image>();
        ui.sp_加油 = Sprite("sp_加油");
        ui.sp_胜利 = Sprite("sp_胜利");
        ui.playMusic = Sprite("playMusic");
        ui.noPlayMusic = Sprite("noPlayMusic");
        // The music button starts with the playing sprite.
        ui.music.GetComponent<Image>().sprite = ui.playMusic;

        // Clearing the map first means a rebuilt scene replaces entries that point into the
        // earlier one. Keys must be the exact UIRoot method names, since Host.Click calls them by
        // reflection.
        Buttons.Clear();
        Buttons["ClickGameButtonPanelMask"] = ui.ButtonPanelMask;
        Buttons["ClickMale"] = ui.male;
        Buttons["ClickFemale"] = ui.female;
        Buttons["ClickPause"] = ui.Pause;
        Buttons["ClickResume"] = ui.resume;
        Buttons["Click_Save"] = ui.save;
        Buttons["Click_Setting"] = ui.setting;
        Buttons["ChangeSkin"] = ui.change;
        Buttons["ClickReview"] = ui.collect;
        Buttons["ClickRemoveAds"] = ui.banads;
        Buttons["ClickMusic"] = ui.music;
        Buttons["ClickMoreApps"] = ui.app;
        Buttons["ClickTwitter"] = ui.bird;
        Buttons["ClickShare"] = ui.share;
        Buttons["ClickFacebook"] = ui.facebook;
    }
}
