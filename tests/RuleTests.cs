/*
 * Checks the single rules the jobs depend on, through the same Host-driven play. Most tests first
 * change the built map: they hide floors, place passer-bys, props or a region by hand, or seed
 * Random so that a chance goes one way. They then move frames with WaitUntil and check the
 * player's state, floor and position. HideFloor and ManAhead build these setups, and the branch
 * test builds a DataMap with no Host at all.
 */
using System.Linq;
using DD;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, each through the game as the example plays it.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Hides every block of each GameFloor with this index across all regions, leaving nothing to
    /// land on at that height.
    /// </summary>
    void HideFloor(int floorIndex)
    {
        foreach (var f in Root.gameMap.GetComponentsInChildren<GameFloor>().Where(f => f.index == floorIndex))
            foreach (var item in f.arrItem) item.gameObject.SetActive(false);
    }

    /// <summary>Puts a passer-by of type standing still on the player's floor, distance ahead.</summary>
    GameRunningMan ManAhead(RunningManType type, float distance = 2)
    {
        // The type is overwritten after creation, and a jump sack is given only to JUMP_SACK. The
        // passer-by is then the requested kind whatever the region rolled.
        var man = Player.curGameregion.CreatRunningMan(ItemAhead(distance).transform.position + Vector3.up * 0.1f, Player.curGameFloor);
        man.type = type;
        man.haveJumpSack = type == RunningManType.JUMP_SACK;
        man.state = GameRunningMan.State.IDLE;
        return man;
    }

    [Fact]
    public void A_tap_is_held_for_the_next_step_and_a_tap_in_the_air_jumps_again()
    {
        Start();
        host.Tap();
        // After 0.5 seconds of running, a tap does not jump at once: jumpCount becomes 1 while the
        // player still runs. The next frame turns it into a rise and sets jumpCount back to 0.
        host.Wait(0.5f);
        host.Tap();
        Assert.Equal((1, PlayerState.state_Run), (Player.jumpCount, Player.curState));
        PlayerLoop.Frame(Host.FrameTime);
        Assert.Equal((0, PlayerState.state_Jump_Rise), (Player.jumpCount, Player.curState));
        host.Wait(0.1f);
        // A tap 0.1 seconds into the rise counts again. The whole jump peaks at 4.5 and lands on
        // floor 2.
        host.Tap();
        Assert.Equal(1, Player.jumpCount);
        float top = 0;
        WaitUntil(() => { top = System.Math.Max(top, Player.transform.position.y); return Player.curState == PlayerState.state_Run; }, 3);
        Assert.Equal(2, Player.curFloor);
        Assert.Equal(4.5f, top, 2);
    }

    [Fact]
    public void A_jump_lands_on_a_lower_floor_when_the_next_is_missing()
    {
        Start();
        host.Tap();
        // With floor 1 hidden, the jump comes back down to floor 0 and the game stays in GAME.
        HideFloor(1);
        host.Wait(0.5f);
        host.Tap();
        Assert.True(WaitUntil(() => Player.curState == PlayerState.state_Run, 2));
        Assert.Equal((GameState.GAME, 0), (Root.CurGameState, Player.curFloor));
    }

    [Fact]
    public void A_jump_with_no_floor_to_catch_it_fails_at_its_top()
    {
        Start();
        host.Tap();
        // Floor 1 is hidden and the floor ahead is opened. The single frame lets the tap turn into
        // a rise; when the rise ends the game is already FAIL in FailDrop, with the player above y
        // 2.
        HideFloor(1);
        OpenFloorAhead();
        host.Wait(0.2f);
        host.Tap();
        PlayerLoop.Frame(Host.FrameTime);
        Assert.True(WaitUntil(() => Player.curState != PlayerState.state_Jump_Rise, 1));
        Assert.Equal((GameState.FAIL, PlayerState.state_FailDrop), (Root.CurGameState, Player.curState));
        Assert.True(Player.transform.position.y > 2);
    }

    [Fact]
    public void The_player_tracks_its_floor_and_region_and_best_only_grows()
    {
        Start();
        // The level is set after the start screen is up but before the tap that builds it.
        GamePref.sInstance.CurrentLevel = 3;
        host.Tap();
        // Climbs until region 2. The regions visited are 1 then 2, and curFloor matches the index
        // of the current floor.
        Assert.True(TapUntil(() => Player.curRegionNumber == 2, 40));
        Assert.Equal(new[] { 1, 2 }, Player.gameRegionList.Select(r => r.number));
        Assert.Equal(Player.curGameFloor.index, Player.curFloor);
        int best = Player.highestFloor;
        // Passing the first child region leaves the region number at 2. Passing its first floor
        // drops curFloor to 0, while highestFloor and the floor text keep the best.
        Player.UpdateGameregion(Root.gameMap.arr_Child[0]);
        Assert.Equal(2, Player.curGameregion.number);
        Player.UpdateCurFloor(Root.gameMap.arr_Child[0].arr_Child[0]);
        Assert.Equal((0, best, best.ToString()), (Player.curFloor, Player.highestFloor, UI.textFloor.text));
    }

    [Fact]
    public void The_next_level_reuses_the_pooled_blocks_and_restarts_the_player()
    {
        Start();
        host.Tap();
        // Records level 1's blocks and then plays to the next level. More than half of the same
        // components must be in the new map, and every block of that map must be at scale one. The
        // s != null check skips destroyed ones.
        var shapes = Root.gameMap.GetComponentsInChildren<ItemShape>();
        Assert.True(TapUntil(() => Root.CurGameState == GameState.SUCCESS, 60));
        host.Tap();
        var reused = Root.gameMap.GetComponentsInChildren<ItemShape>();
        Assert.True(shapes.Count(s => s != null && reused.Contains(s)) > shapes.Length / 2);
        Assert.All(reused, s => Assert.Equal(Vector3.one, s.transform.localScale));
        Assert.Equal(("0", 0, PlayerState.state_Run), (UI.textFloor.text, Player.curFloor, Player.curState));
        Assert.Single(Root.gameMap.GetComponentsInChildren<EndCharter>());
    }

    [Fact]
    public void The_sad_ending_sends_the_partner_away()
    {
        Start();
        host.Tap();
        Assert.True(TapUntil(() => Player.curState == PlayerState.state_ReachEnd, 40));
        var partner = Root.gameMap.GetComponentsInChildren<EndCharter>().Single();
        // After the end is reached, this seeds the first value of at least 0.7. The asserts expect
        // that to give the sad ending, the partner moving 2 along x and the "Come on!" headline.
        for (int seed = 0; ; seed++)
        {
            Random.InitState(seed);
            if (Random.value < 0.7f) continue;
            Random.InitState(seed);
            break;
        }
        float x = partner.transform.position.x;
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.SUCCESS, 10));
        Assert.False(Root.good_ending);
        Assert.Equal(2, Mathf.Abs(partner.transform.position.x - x), 3);
        Assert.Equal("Come on!", UI.textPl_Congratulation.text);
    }

    [Fact]
    public void The_jump_sack_catches_the_next_fall_at_the_save_point()
    {
        Start();
        host.Tap();
        // Meeting the carrier sets canUseJumpSack. Once running again, the opened floor turns the
        // fall into the jump-sack state, and the player runs again at x near 0 and y 0.1 with the
        // sack used up.
        ManAhead(RunningManType.JUMP_SACK);
        Assert.True(WaitUntil(() => Player.canUseJumpSack, 2));
        Assert.True(WaitUntil(() => Player.curState == PlayerState.state_Run, 3));
        OpenFloorAhead();
        Assert.True(WaitUntil(() => Player.curState == PlayerState.state_JumpSack, 3));
        Assert.True(WaitUntil(() => Root.CurGameState == GameState.GAME && Player.curState == PlayerState.state_Run, 10));
        Assert.Equal(0.1f, Player.transform.position.y, 3);
        Assert.True(Mathf.Abs(Player.transform.position.x) < 0.1f);
        Assert.False(Player.canUseJumpSack);
    }

    [Fact]
    public void The_plane_flies_the_player_two_regions_ahead()
    {
        Start();
        // Level 9 is set before the tap that builds the map.
        GamePref.sInstance.CurrentLevel = 9;
        host.Tap();
        // Meeting a plane carrier starts the flight. On landing, the player stands 0.1 above the
        // last floor of region 3 and the game is still in GAME.
        ManAhead(RunningManType.PLANE);
        Assert.True(WaitUntil(() => Player.curState == PlayerState.state_PlaneFly, 2));
        Assert.True(WaitUntil(() => Player.curState == PlayerState.state_Run, 10));
        Assert.Equal(GameState.GAME, Root.CurGameState);
        var target = Root.gameMap.arr_Child.First(r => r.number == 3);
        Assert.Equal(target.arr_Child.Last().transform.position.y + 0.1f, Player.transform.position.y, 2);
    }

    [Fact]
    public void A_closing_walker_fills_the_hidden_pieces_of_its_region()
    {
        Start();
        host.Tap();
        // A Size1_14 region, built as GameRoot builds one, beside the map.
        var pos = new Vector3(100, 0, 0);
        // At x 100 the region stays apart from the real map; the items of its floor 6 start at
        // scale zero.
        var region = Object.Instantiate(Root.gameRegion_prefab, Root.gameMap.transform);
        region.SetDataRegion(new DataRegion(DataRegionSizeType.V_M_长10_10层, pos));
        region.SetStartPosition(pos, 99, 0);
        region.Size1_14();
        var hidden = region.arr_Child[6].arrItem;
        Assert.All(hidden, i => Assert.Equal(Vector3.zero, i.transform.localScale));
        var man = region.GetComponentsInChildren<GameRunningMan>().Single(m => m.type == RunningManType.CLOSE);
        man.state = GameRunningMan.State.IDLE;
        // The player is put 0.8 right of the CLOSE walker and faces left. Within 2 seconds every
        // hidden item must reach scale one with a sound, and ResetGameRegion must hide them again.
        Player.transform.position = man.transform.position + Vector3.right * 0.8f;
        Player.CurDir = PlayerDir.TOTHELEFT;
        Printed();
        Assert.True(WaitUntil(() => hidden.All(i => i.transform.localScale == Vector3.one), 2));
        Assert.Contains("[sound] Sounds/填坑声音", Printed());
        region.ResetGameRegion();
        Assert.All(hidden, i => Assert.Equal(Vector3.zero, i.transform.localScale));
    }

    [Fact]
    public void A_disappearing_floor_sinks_and_a_disappearing_wall_breaks()
    {
        Start();
        host.Tap();
        var floor = Player.curGameFloor;
        var item = ItemAhead(1.5f);
        // The block 1.5 ahead becomes a sinking bottom. The item at the end being run toward gets
        // a disappearing side shape, and the usual side piece is hidden.
        item.ChangeShapeType(ItemShape.ShapeType.Bottom_Disappear);
        var wall = Player.CurDir == PlayerDir.TOTHELEFT ? floor.arrItem.First() : floor.arrItem.Last();
        (Player.CurDir == PlayerDir.TOTHELEFT ? floor.left : floor.right).gameObject.SetActive(false);
        var shape = wall.CreatItem(Player.CurDir == PlayerDir.TOTHELEFT ? ItemShape.ShapeType.Left_Disappear : ItemShape.ShapeType.Right_Disappear);
        Printed();
        // The bottom sinks below -1 and the wall shape goes inactive with a sound. gameMap.Reset
        // restores both.
        Assert.True(WaitUntil(() => item.disBottom.transform.localPosition.y < -1, 3));
        Assert.True(WaitUntil(() => !shape.gameObject.activeSelf, 5));
        Assert.Contains("[sound] Sounds/撞碎声音", Printed());
        Root.gameMap.Reset();
        Assert.True(shape.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, item.disBottom.transform.localPosition);
    }

    [Fact]
    public void A_branch_leaves_its_junction_on_the_other_side_and_ends_at_a_top()
    {
        PlayerPrefs.folder = prefs;
        // Level 8 is expected to give two lines, the second ending at a TOP.
        GamePref.sInstance.CurrentLevel = 8;
        var map = new DataMap();
        map.Init();
        Assert.Equal(2, map.lineCount);
        var branch = map.list.Where(r => r.lineNumber == 2).ToList();
        Assert.Equal(DataRegionSizeType.TOP, branch.Last().type);
        // The only region with two nodes is the junction. Its second node is the branch's first
        // region, on a different side from its first node, which is not MID.
        var junction = map.list.Single(r => r.nodeList.Count == 2);
        Assert.Same(branch[0], junction.nodeList[1]);
        Assert.NotEqual(DIR.MID, junction.nodeList[0].dirtype);
        Assert.NotEqual(junction.nodeList[0].dirtype, branch[0].dirtype);
        // No two regions of the map may intersect.
        for (int i = 0; i < map.list.Count; i++)
            for (int j = i + 1; j < map.list.Count; j++)
                Assert.False(map.list[i].IsIntersect(map.list[j]));
    }
}
