/*
 * Drives the game end to end through Host, with one test for each feature. Each test seeds saved
 * values or a random seed, starts the program, taps or clicks handlers by name, and moves time on
 * with Wait or with PlayerLoop frames. It then checks the game state, UI texts and scales, and the
 * lines the game printed. Prefixes such as [music], [sound], [ad], [store] and [open] are how the
 * tests observe audio, ads, purchases and platform calls. Printed() both reads and clears the
 * captured output, so a bare call discards older lines before the step being checked. All tests
 * share GameRoot.Instance, UIRoot.Instance and GamePref.sInstance.
 */
using System;
using System.IO;
using System.Linq;
using DD;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of the game, played as the example plays it.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Setting folder first sends the writes to this test's temporary directory. Save then stores
    /// them, so a Host built afterwards loads them at startup, as Job01 and Job18 show.
    /// </summary>
    static void SaveValues(string folder, params (string key, int value)[] values)
    {
        PlayerPrefs.folder = folder;
        foreach (var (key, value) in values) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    [Fact]
    public void Job01_start_screen()
    {
        // Coin 7, Cup 12 and CurrentLevel 6 are expected back on the start screen as the texts
        // "7", "12" and "Level 6".
        SaveValues(prefs, ("Coin", 7), ("Cup", 12), ("CurrentLevel", 6));
        // The Host is built directly instead of through Start, so the startup output and the state
        // before any waiting can be checked.
        host = new Host(prefs);
        string printed = Printed();
        Assert.Contains("[music] bgmusic/bg0music", printed);
        Assert.Contains("[ad] banner requested", printed);
        // Straight after construction the state is still EMPTY. After 0.6 seconds of play it must
        // be START.
        Assert.Equal(GameState.EMPTY, Root.CurGameState);
        host.Wait(0.6f);
        Assert.Equal(GameState.START, Root.CurGameState);
        Assert.Equal(("7", "12", "Level 6"), (UI.textGold.text, UI.textCup.text, UI.textLevel.text));
        // Each start-screen element must be active in the hierarchy and scaled past 0.85 on x; the
        // element's name is the failure message.
        foreach (var e in new[] { UI.title, UI.male, UI.female, UI.taptostart })
            Assert.True(e.gameObject.activeInHierarchy && e.localScale.x > 0.85f, e.name);
        var bg = Root.gameBg;
        // Exactly one of the five background objects is active, and the background renderer shows
        // one of the sprites in bg.arr.
        var shown = new[] { bg.bg1, bg.bg2, bg.bg3, bg.bg4, bg.bg5 }.Where(b => b.gameObject.activeSelf).ToArray();
        Assert.Single(shown);
        Assert.Contains(bg.render.sprite, bg.arr);
    }

    /// <summary>
    /// Runs once for each way to begin a level: a tap anywhere, or the male or female button
    /// handler clicked by name.
    /// </summary>
    [Theory]
    [InlineData("tap")]
    [InlineData("ClickMale")]
    [InlineData("ClickFemale")]
    public void Job02_start_a_level(string how)
    {
        Start();
        if (how == "tap") host.Tap(); else host.Click(how);
        Assert.Equal(GameState.GAME, Root.CurGameState);
        // The built map has one region child for each entry in Root.dm.list.
        Assert.Equal(Root.dm.list.Count, Root.gameMap.arr_Child.Length);
        // Only the button runs fix the sex; a plain tap leaves whichever sex the game picks
        // unchecked.
        if (how == "ClickFemale") Assert.Equal(PlayerSex.FEMALE, Player.sex);
        if (how == "ClickMale") Assert.Equal(PlayerSex.MALE, Player.sex);
        Assert.Equal((0, PlayerState.state_Run), (Player.curFloor, Player.curState));
        host.Wait(0.6f);
        // After 0.6 seconds the player stands at y 0.1, the same 0.1 offset the partner has above
        // its floor.
        Assert.Equal(0.1f, Player.transform.position.y, 3);
        // There is exactly one partner. It stands on the last floor of the region whose number is
        // the map's endNumber and is of the other sex.
        var partner = Assert.Single(Root.gameMap.GetComponentsInChildren<EndCharter>());
        var top = Root.gameMap.arr_Child.First(r => r.number == Root.gameMap.endNumber);
        Assert.Equal(top.arr_Child.Last().transform.position.y + 0.1f, partner.transform.position.y, 3);
        Assert.NotEqual(Player.sex, partner.sexType);
        foreach (var e in new[] { UI.Pause, UI.Level, UI.Gold, UI.Cup })
            Assert.True(e.gameObject.activeInHierarchy && e.localScale.x == 1, e.name);
        Assert.Equal("0", UI.textFloor.text);
    }

    /// <summary>
    /// No Host is built; only PlayerPrefs.folder is set, so GamePref reads and writes this test's
    /// folder when DataMap.Init reads the level.
    /// </summary>
    [Fact]
    public void Job03_level_layout_follows_the_level_and_repeats()
    {
        PlayerPrefs.folder = prefs;
        GamePref.sInstance.CurrentLevel = 10;
        var a = new DataMap();
        a.Init();
        var b = new DataMap();
        b.Init();
        var main = a.list.Where(r => r.lineNumber == 0).ToList();
        Assert.Equal(6, main.Count);
        Assert.Equal(DataRegionSizeType.BOTTOM, main.First().type);
        Assert.Equal(DataRegionSizeType.TOP, main.Last().type);
        // Two separate builds for the same level must match in type, position, number and line
        // number of every region.
        Assert.Equal(a.list.Select(r => (r.type, r.pos, r.number, r.lineNumber)), b.list.Select(r => (r.type, r.pos, r.number, r.lineNumber)));
        var floor = main.First().arr[0];
        // The item with index 9 on the first floor is expected at posFloor plus 4.5 on x, with
        // length 1.
        Assert.Equal((9, floor.posFloor + new Vector3(4.5f, 0, 0), 1f), (floor.arr[9].index, floor.arr[9].pos, floor.arr[9].length));
    }

    [Fact]
    public void Job04_run_turn_and_climb()
    {
        Start(3);
        host.Tap();
        float cameraY = Root.gameCam.transform.position.y;
        // Every direction seen while tapping is collected. Two distinct values prove the player
        // turned at least once before reaching floor 4 within 30 seconds.
        var dirs = new System.Collections.Generic.HashSet<PlayerDir> { Player.CurDir };
        Assert.True(TapUntil(() => { dirs.Add(Player.CurDir); return Player.highestFloor >= 4; }, 30));
        Assert.Equal(2, dirs.Count);
        // On a fresh save the floor text and the cup (best) text both show highestFloor.
        Assert.Equal(Player.highestFloor.ToString(), UI.textFloor.text);
        Assert.Equal(Player.highestFloor.ToString(), UI.textCup.text);
        host.Wait(1);
        // One second later the camera has followed the climb more than 4 units up.
        Assert.True(Root.gameCam.transform.position.y > cameraY + 4);
        // Floor 10 holds its region's yellow number. Its children are clones named for the digits
        // 1 and 0, in that order.
        var tenth = Root.gameMap.GetComponentsInChildren<GameFloor>().First(f => f.index == 10);
        var number = tenth.transform.parent.GetComponent<GameRegion>().yellowNumber;
        Assert.Equal(tenth.transform, number.transform.parent);
        Assert.Equal(new[] { "1(Clone)", "0(Clone)" }, number.transform.Cast<Transform>().Select(t => t.name));
    }

    [Fact]
    public void Job05_fall_and_fail()
    {
        Start();
        host.Tap();
        // Two seams in the floor ahead, each narrower than the 0.2 that running off an edge takes.
        var dir = Player.CurDir;
        // Moving each of the two items 0.15 in the running direction opens the seams. The player
        // must still reach the end of the floor and turn, staying in GAME and running.
        foreach (var item in new[] { ItemAhead(1.5f), ItemAhead(3.5f) }) item.transform.position += Vector3.right * (dir == PlayerDir.TOTHELEFT ? -0.15f : 0.15f);
        Assert.True(WaitUntil(() => Player.CurDir != dir, 2));
        Assert.Equal((GameState.GAME, PlayerState.state_Run), (Root.CurGameState, Player.curState));
        // Once the player has turned, the floor ahead is opened so that running on ends in FAIL
        // within 5 seconds.
        OpenFloorAhead();
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.FAIL, 5));
        // By 1.6 seconds after failing, the music is stopped, the fail sound is printed and the
        // panel reads "Level 1" and "GAME OVER".
        host.Wait(1.6f);
        Assert.Null(DDPool.music);
        Assert.Contains("[sound] Sounds/Fail", Printed());
        Assert.Equal(("Level 1", "GAME OVER"), (UI.textPl_level.text, UI.textPl_complete.text));
        // A tap at once is ignored and the state stays FAIL. After 2 more seconds a tap goes to
        // EMPTY, then START follows after 0.6, and a further tap starts level 1 again at floor 0.
        host.Tap();
        Assert.Equal(GameState.FAIL, Root.CurGameState);
        host.Wait(2);
        host.Tap();
        Assert.Equal(GameState.EMPTY, Root.CurGameState);
        host.Wait(0.6f);
        Assert.Equal(GameState.START, Root.CurGameState);
        host.Tap();
        Assert.Equal((GameState.GAME, "Level 1"), (Root.CurGameState, UI.textLevel.text));
        Assert.Equal((0, PlayerState.state_Run), (Player.curFloor, Player.curState));
    }

    [Fact]
    public void Job06_continue_after_a_reward_ad()
    {
        Start();
        // Fail taps, opens the floor ahead and waits for FAIL.
        Fail();
        // The extra 1.1 seconds lets Click_Save come on screen; Host refuses clicks on buttons
        // that are not shown, as Job12 checks.
        host.Wait(1.1f);
        host.Click("Click_Save");
        Assert.Contains("[ad] reward ad watched", Printed());
        // Continuing puts the player back at (0, 0.1, 0) and makes the camera follow it. GAME
        // returns within 3 seconds with both panel texts cleared.
        Assert.Equal(new Vector3(0, 0.1f, 0), Player.transform.position);
        Assert.Equal(Follow.FOLLOW_TARGET, Root.gameCam.curState);
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.GAME, 3));
        Assert.Equal(PlayerState.state_Run, Player.curState);
        Assert.Equal("", UI.textPl_complete.text + UI.textPl_level.text);
    }

    [Fact]
    public void Job07_reach_the_end_and_the_next_level()
    {
        Start();
        host.Tap();
        // Tapping keeps the player climbing until it reaches the end, within 40 seconds; SUCCESS
        // must then follow within 10.
        Assert.True(TapUntil(() => Player.curState == PlayerState.state_ReachEnd, 40));
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.SUCCESS, 10));
        Assert.Equal(("level 1", "compeleted"), (UI.textPl_level.text, UI.textPl_complete.text));
        // Root.good_ending decides both the headline and whether any particle system with a name
        // starting with "firework", in any case, exists.
        Assert.Equal(Root.good_ending ? "Congratulation!" : "Come on!", UI.textPl_Congratulation.text);
        bool fireworks = UnityEngine.Object.FindObjectsOfType<ParticleSystem>().Any(p => p.name.StartsWith("firework", StringComparison.OrdinalIgnoreCase));
        Assert.Equal(Root.good_ending, fireworks);
        // The old map is kept so it can be checked after the tap. Unity's == null is true for a
        // destroyed object, so the check proves the map was destroyed.
        var oldMap = Root.gameMap;
        host.Tap();
        Assert.Equal(GameState.GAME, Root.CurGameState);
        // The tap on the success screen raises CurrentLevel to 2 and starts that level at once, at
        // floor 0 and running.
        Assert.Equal(2, GamePref.sInstance.CurrentLevel);
        Assert.Equal("Level 2", UI.textLevel.text);
        Assert.True(oldMap == null);
        Assert.Equal((0, PlayerState.state_Run), (Player.curFloor, Player.curState));
    }

    [Fact]
    public void Job08_coins()
    {
        Start();
        host.Tap();
        // The coin is placed two units ahead so the running player collects it. The bare Printed()
        // call then drops older output, so the sound check sees only the pickup.
        var coin = CoinAhead(2);
        Printed();
        Assert.True(WaitUntil(() => GamePref.sInstance.Coin == 1, 2));
        Assert.Contains("[sound] Sounds/GetCoin", Printed());
        Assert.False(coin.gameObject.activeSelf);
        // The pickup starts one UICoinRotate on the canvas while the gold text still reads 0.
        // After 1.1 seconds the text reads 1 and that object is gone.
        var flying = UI.canvas.GetComponentsInChildren<UICoinRotate>();
        Assert.Single(flying);
        Assert.Equal("0", UI.textGold.text);
        host.Wait(1.1f);
        Assert.Equal("1", UI.textGold.text);
        Assert.Empty(UI.canvas.GetComponentsInChildren<UICoinRotate>());
    }

    [Fact]
    public void Job09_meeting_a_passer_by()
    {
        Start();
        host.Tap();
        var item = ItemAhead(2);
        // A passer-by of no special kind (neither jump sack nor plane), as the region builds one.
        GameRunningMan man = null;
        // Up to 50 passer-bys are created, each earlier one hidden, until one is neither JUMP_SACK
        // nor PLANE. If all 50 are one of those kinds, the last one is kept anyway.
        for (int i = 0; i < 50 && (man == null || man.type == RunningManType.JUMP_SACK || man.type == RunningManType.PLANE); i++)
        {
            if (man != null) man.gameObject.SetActive(false);
            man = Player.curGameregion.CreatRunningMan(item.transform.position + Vector3.up * 0.1f, Player.curGameFloor);
        }
        man.state = GameRunningMan.State.IDLE;
        Printed();
        // The meeting gives the player the passer-by's colour within 2 seconds and prints the
        // change-colour sound. It also shows one two-point line and one dialog box that has text
        // or an expression sprite.
        Assert.True(WaitUntil(() => Player.curColor == man.curColor, 2));
        Assert.Contains("[sound] Sounds/ChangeColor", Printed());
        var line = Assert.Single(UnityEngine.Object.FindObjectsOfType<GameLine>());
        Assert.Equal(2, line.GetComponent<LineRenderer>().positionCount);
        var box = Assert.Single(UnityEngine.Object.FindObjectsOfType<GameDialogBox>());
        Assert.True(box.text.text != "" || box.expression.sprite != null);
        host.Wait(1.1f);
        // After 1.1 seconds the player's first material carries that colour.
        Assert.Equal(man.curColor, Player.matList[0].color);
    }

    [Fact]
    public void Job10_sphere_props()
    {
        Start();
        host.Tap();
        // Facing left, the player meets the left sphere first; it is placed 2 to the left and 0.1
        // below in region space. Its partner sits 4 further right, and the two are linked both
        // ways.
        Player.CurDir = PlayerDir.TOTHELEFT;
        var region = Player.curGameregion;
        var left = region.CreatProp(PropType.Left_Sphere, region.transform.InverseTransformPoint(Player.transform.position) + Vector3.left * 2 + Vector3.down * 0.1f);
        var right = region.CreatProp(PropType.Right_Sphere, left.transform.localPosition + Vector3.right * 4);
        left.SetOther(right);
        right.SetOther(left);
        float y = left.transform.localPosition.y;
        Printed();
        // Touching the left sphere turns the player right and prints TouchLeft. After 0.6 seconds
        // that prop has risen by at least 2, and its sphere is at full scale.
        Assert.True(WaitUntil(() => Player.CurDir == PlayerDir.TOTHERIGHT, 2));
        Assert.Contains("[sound] Sounds/TouchLeft", Printed());
        host.Wait(0.6f);
        Assert.True(left.transform.localPosition.y >= y + 2);
        Assert.Equal(Vector3.one, left.sphere.localScale);
    }

    [Fact]
    public void Job11_pause_and_resume()
    {
        Start();
        host.Tap();
        host.Click("ClickPause");
        // Pausing sets timeScale to 0 and stops the music. A full second of waiting then leaves
        // the player exactly where it was.
        Assert.Equal((GameState.PAUSE, 0f), (Root.CurGameState, Time.timeScale));
        Assert.Null(DDPool.music);
        var at = Player.transform.position;
        host.Wait(1);
        Assert.Equal(at, Player.transform.position);
        Assert.True(UI.resume.gameObject.activeInHierarchy && UI.resume.localScale.x == 1);
        Printed();
        // Resuming restores timeScale 1 and restarts bg0music, and the player moves again within
        // half a second.
        host.Click("ClickResume");
        Assert.Equal((GameState.GAME, 1f), (Root.CurGameState, Time.timeScale));
        Assert.Contains("[music] bgmusic/bg0music", Printed());
        host.Wait(0.5f);
        Assert.NotEqual(at, Player.transform.position);
    }

    [Fact]
    public void Job12_settings_and_music()
    {
        Start();
        var buttons = new[] { UI.music, UI.app, UI.bird, UI.share, UI.facebook };
        host.Click("Click_Setting");
        host.Wait(0.6f);
        // After the settings open and 0.6 seconds pass, every button is at scale one and each sits
        // at a different position.
        Assert.All(buttons, b => Assert.Equal(Vector3.one, b.localScale));
        Assert.Equal(5, buttons.Select(b => b.localPosition).Distinct().Count());

        // The first click turns the music off. No music plays, the off sprite shows, and the
        // stored flag read from this test's folder is false.
        host.Click("ClickMusic");
        Assert.Null(DDPool.music);
        Assert.Equal(UI.noPlayMusic, UI.music.GetComponent<Image>().sprite);
        PlayerPrefs.folder = prefs;
        Assert.False(DDPool.GetMusicEnabled());
        // The second click turns it back on with bg0music and the on sprite.
        host.Click("ClickMusic");
        Assert.Equal("bgmusic/bg0music", DDPool.music);
        Assert.Equal(UI.playMusic, UI.music.GetComponent<Image>().sprite);

        // Closing the settings shrinks every button to zero. After that, a click on the music
        // button is refused with the not-on-screen line.
        host.Click("Click_Setting");
        host.Wait(0.6f);
        Assert.All(buttons, b => Assert.Equal(Vector3.zero, b.localScale));
        Printed();
        host.Click("ClickMusic");
        Assert.Contains("(ClickMusic is not on screen)", Printed());
    }

    [Fact]
    public void Job13_platform_buttons()
    {
        Start();
        host.Click("Click_Setting");
        host.Wait(0.6f);
        Printed();
        // Each handler prints one [open] line. The seven-character "[open] " prefix is cut off,
        // and the rest must come in click order.
        foreach (var name in new[] { "ClickShare", "ClickTwitter", "ClickFacebook", "ClickMoreApps", "ClickReview" }) host.Click(name);
        Assert.Equal(new[] { "share sheet", "Twitter page", "Facebook page", "more apps page", "store review page" },
            Printed().Split('\n').Where(l => l.StartsWith("[open] ")).Select(l => l.Substring(7).Trim()));
    }

    [Fact]
    public void Job14_remove_ads()
    {
        Start();
        Printed();
        // Without a purchase, the click asks the store for item01 and prints an error. Nothing is
        // reported removed, and IsNoAd stays false.
        host.Click("ClickRemoveAds");
        string printed = Printed();
        Assert.Contains("[store] buy item01", printed);
        Assert.Contains("Error: ", printed);
        Assert.DoesNotContain("removed", printed);
        Assert.False(DDAd.IsNoAd());
        // Once the purchase is marked done, the next click only prints the already-bought message
        // and makes no store request.
        DDAd.sInstance.SetBuyNoADSuccess(true);
        host.Click("ClickRemoveAds");
        printed = Printed();
        Assert.Contains("[message] You aleady bought it.", printed);
        Assert.DoesNotContain("[store]", printed);
    }

    [Fact]
    public void Job15_change_skin()
    {
        Start();
        // Each click on ChangeSkin toggles the coming-soon notice, on then off.
        host.Click("ChangeSkin");
        Assert.True(UI.comingsoon.gameObject.activeSelf);
        host.Click("ChangeSkin");
        Assert.False(UI.comingsoon.gameObject.activeSelf);
    }

    [Fact]
    public void Job16_chinese()
    {
        // LANG is set before Start so the game comes up in Chinese, with the Chinese title sprite,
        // the love effect and the level text "第1关".
        Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        Start();
        Assert.Equal(UI.cn_title, UI.title.GetComponent<Image>().sprite);
        Assert.True(UI.loveEffect.activeSelf);
        Assert.Equal("第1关", UI.textLevel.text);
        // Finds the first seed whose first Random.value lies in [0.3, 0.7) and seeds with it
        // again. The game's next draw then returns that same value.
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            float v = UnityEngine.Random.value;
            if (v < 0.3f || v >= 0.7f) continue;
            UnityEngine.Random.InitState(seed);
            break;
        }
        host.Tap();
        // SayLoveYou is called directly, and exactly one dialog box must show "喜欢你!".
        Player.SayLoveYou();
        var box = UnityEngine.Object.FindObjectsOfType<GameDialogBox>().Single();
        Assert.Equal("喜欢你!", box.text.text);
        OpenFloorAhead();
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.FAIL, 5));
        host.Wait(1.1f);
        // A fail in Chinese shows cn_fail with "1" in cn_fail_level_text and leaves the English
        // level text empty.
        Assert.True(UI.cn_fail.gameObject.activeSelf);
        Assert.Equal(("1", ""), (UI.cn_fail_level_text.text, UI.textPl_level.text));
        // Forcing good_ending and calling ShowSuccessUI directly checks the Chinese success panel
        // without playing to the end.
        Root.good_ending = true;
        UI.ShowSuccessUI();
        Assert.True(UI.cnCongratulation.gameObject.activeSelf);
        Assert.Equal(("1", UI.sp_胜利), (UI.cnTextPl_level.text, UI.CN_胜利加油.sprite));
    }

    [Fact]
    public void Job17_footsteps()
    {
        Start();
        host.Tap();
        var steps = Player.model.GetComponent<AnimationEvent>();
        Printed();
        // The footstep handlers are called directly. Each prints one sound line, left before
        // right.
        steps.PlayRunningSound_Left();
        steps.PlayRunningSound_Right();
        Assert.Equal(new[] { "[sound] Sounds/Running_Left", "[sound] Sounds/Running_Right" }, Printed().Trim().Split('\n').Select(l => l.Trim()));
    }

    [Fact]
    public void Job18_saved_values_survive_a_restart()
    {
        // Plays level 1 to the end with one coin collected and moves on to level 2. It then
        // pauses, opens the settings and turns the music off before resuming.
        Start();
        host.Tap();
        var coin = CoinAhead(2);
        Assert.True(WaitUntil(() => GamePref.sInstance.Coin == 1, 2));
        Assert.True(TapUntil(() => Root.CurGameState == GameState.SUCCESS, 60));
        host.Tap();
        host.Click("ClickPause");
        host.Click("Click_Setting");
        host.Wait(0.6f);
        host.Click("ClickMusic");
        host.Click("ClickResume");
        host.Wait(1.1f);
        int best = GamePref.sInstance.Cup;
        // The best count must be at least 10 after a full level.
        Assert.True(best >= 10);

        Printed();
        // A new Host over the same folder must start no music. It must also show 1 coin, the kept
        // best and "Level 2", with music still off.
        host = new Host(prefs);
        Assert.DoesNotContain("[music]", Printed());
        host.Wait(0.6f);
        Assert.Equal(("1", best.ToString(), "Level 2"), (UI.textGold.text, UI.textCup.text, UI.textLevel.text));
        Assert.False(DDPool.GetMusicEnabled());
    }
}
