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
    /// <summary>Hides the floor blocks ahead of the player on its floor, so that running on means falling.</summary>
    protected void OpenFloorAhead()
    {
        var floor = Player.curGameFloor;
        foreach (var item in floor.arrItem)
        {
            float ahead = (item.transform.position.x - Player.transform.position.x) * (Player.CurDir == PlayerDir.TOTHELEFT ? -1 : 1);
            if (ahead > 1f) item.gameObject.SetActive(false);
        }
    }

    protected void Fail()
    {
        host.Tap();
        OpenFloorAhead();
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.FAIL, 5));
    }

    static void SaveValues(string folder, params (string key, int value)[] values)
    {
        PlayerPrefs.folder = folder;
        foreach (var (key, value) in values) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    [Fact]
    public void Job01_start_screen()
    {
        SaveValues(prefs, ("Coin", 7), ("Cup", 12), ("CurrentLevel", 6));
        host = new Host(prefs);
        string printed = Printed();
        Assert.Contains("[music] bgmusic/bg0music", printed);
        Assert.Contains("[ad] banner requested", printed);
        Assert.Equal(GameState.EMPTY, Root.CurGameState);
        host.Wait(0.6f);
        Assert.Equal(GameState.START, Root.CurGameState);
        Assert.Equal(("7", "12", "Level 6"), (UI.textGold.text, UI.textCup.text, UI.textLevel.text));
        foreach (var e in new[] { UI.title, UI.male, UI.female, UI.taptostart })
            Assert.True(e.gameObject.activeInHierarchy && e.localScale.x > 0.85f, e.name);
        var bg = Root.gameBg;
        var shown = new[] { bg.bg1, bg.bg2, bg.bg3, bg.bg4, bg.bg5 }.Where(b => b.gameObject.activeSelf).ToArray();
        Assert.Single(shown);
        Assert.Contains(bg.render.sprite, bg.arr);
    }

    [Theory]
    [InlineData("tap")]
    [InlineData("ClickMale")]
    [InlineData("ClickFemale")]
    public void Job02_start_a_level(string how)
    {
        Start();
        if (how == "tap") host.Tap(); else host.Click(how);
        Assert.Equal(GameState.GAME, Root.CurGameState);
        Assert.Equal(Root.dm.list.Count, Root.gameMap.arr_Child.Length);
        if (how == "ClickFemale") Assert.Equal(PlayerSex.FEMALE, Player.sex);
        if (how == "ClickMale") Assert.Equal(PlayerSex.MALE, Player.sex);
        Assert.Equal((0, PlayerState.state_Run), (Player.curFloor, Player.curState));
        host.Wait(0.6f);
        Assert.Equal(0.1f, Player.transform.position.y, 3);
        var partner = Assert.Single(Root.gameMap.GetComponentsInChildren<EndCharter>());
        var top = Root.gameMap.arr_Child.First(r => r.number == Root.gameMap.endNumber);
        Assert.Equal(top.arr_Child.Last().transform.position.y + 0.1f, partner.transform.position.y, 3);
        Assert.NotEqual(Player.sex, partner.sexType);
        foreach (var e in new[] { UI.Pause, UI.Level, UI.Gold, UI.Cup })
            Assert.True(e.gameObject.activeInHierarchy && e.localScale.x == 1, e.name);
        Assert.Equal("0", UI.textFloor.text);
    }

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
        Assert.Equal(a.list.Select(r => (r.type, r.pos, r.number, r.lineNumber)), b.list.Select(r => (r.type, r.pos, r.number, r.lineNumber)));
    }

    [Fact]
    public void Job04_run_turn_and_climb()
    {
        Start(3);
        host.Tap();
        float cameraY = Root.gameCam.transform.position.y;
        var dirs = new System.Collections.Generic.HashSet<PlayerDir> { Player.CurDir };
        Assert.True(TapUntil(() => { dirs.Add(Player.CurDir); return Player.highestFloor >= 4; }, 30));
        Assert.Equal(2, dirs.Count);
        Assert.Equal(Player.highestFloor.ToString(), UI.textFloor.text);
        Assert.Equal(Player.highestFloor.ToString(), UI.textCup.text);
        host.Wait(1);
        Assert.True(Root.gameCam.transform.position.y > cameraY + 4);
        var tenth = Root.gameMap.GetComponentsInChildren<GameFloor>().First(f => f.index == 10);
        var number = tenth.transform.parent.GetComponent<GameRegion>().yellowNumber;
        Assert.Equal(tenth.transform, number.transform.parent);
        Assert.Equal(new[] { "1(Clone)", "0(Clone)" }, number.transform.Cast<Transform>().Select(t => t.name));
    }

    [Fact]
    public void Job05_fall_and_fail()
    {
        Start();
        Fail();
        host.Wait(1.6f);
        Assert.Null(DDPool.music);
        Assert.Contains("[sound] Sounds/Fail", Printed());
        Assert.Equal(("Level 1", "GAME OVER"), (UI.textPl_level.text, UI.textPl_complete.text));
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
        Fail();
        host.Wait(1.1f);
        host.Click("Click_Save");
        Assert.Contains("[ad] reward ad watched", Printed());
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
        Assert.True(TapUntil(() => Player.curState == PlayerState.state_ReachEnd, 40));
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.SUCCESS, 10));
        Assert.Equal(("level 1", "compeleted"), (UI.textPl_level.text, UI.textPl_complete.text));
        Assert.Equal(Root.good_ending ? "Congratulation!" : "Come on!", UI.textPl_Congratulation.text);
        var oldMap = Root.gameMap;
        host.Tap();
        Assert.Equal(GameState.GAME, Root.CurGameState);
        Assert.Equal(2, GamePref.sInstance.CurrentLevel);
        Assert.Equal("Level 2", UI.textLevel.text);
        Assert.True(oldMap == null);
        Assert.Equal((0, PlayerState.state_Run), (Player.curFloor, Player.curState));
    }
}
