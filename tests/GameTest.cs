using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test plays the game through the example's scene and player loop, with its own saved values, an
/// English LANG unless it sets another, and the printed lines kept for reading.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "towergame-" + Guid.NewGuid());
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected Host host;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Console.SetOut(output);
    }

    /// <summary>Starts the program and waits until the start screen is up.</summary>
    protected Host Start(int seed = 1)
    {
        host = new Host(prefs);
        UnityEngine.Random.InitState(seed);
        host.Wait(1);
        return host;
    }

    /// <summary>The printed lines so far, which are then forgotten.</summary>
    protected string Printed()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }

    protected GameRoot Root => GameRoot.Instance;
    protected UIRoot UI => UIRoot.Instance;
    protected GamePlayer Player => GameRoot.Instance.player;

    /// <summary>Taps every interval seconds until done holds or the time is up.</summary>
    protected bool TapUntil(Func<bool> done, float seconds = 60, float interval = 0.7f)
    {
        for (float t = 0; t < seconds; t += interval)
        {
            if (done()) return true;
            host.Tap();
            host.Wait(interval);
        }
        return done();
    }

    /// <summary>Runs frames until done holds or the time is up.</summary>
    protected bool WaitUntil(Func<bool> done, float seconds = 10)
    {
        for (float t = 0; t < seconds; t += Host.FrameTime)
        {
            if (done()) return true;
            PlayerLoop.Frame(Host.FrameTime);
        }
        return done();
    }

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

    /// <summary>The floor item about distance ahead of the player on its floor.</summary>
    protected GameItem ItemAhead(float distance) =>
        Player.curGameFloor.arrItem.OrderBy(i => Math.Abs(Player.transform.position.x + (Player.CurDir == PlayerDir.TOTHELEFT ? -distance : distance) - i.transform.position.x)).First();

    /// <summary>A coin on the floor item distance ahead, placed as GameItem.CreatCoin places one.</summary>
    protected GameCoin CoinAhead(float distance)
    {
        var item = ItemAhead(distance);
        GameCoin coin = GamePool.SpawnGameCoin(item);
        coin.transform.SetParent(item.transform);
        coin.transform.localPosition = Vector3.up;
        return coin;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("LANG", null);
        if (Directory.Exists(prefs)) Directory.Delete(prefs, true);
    }
}
