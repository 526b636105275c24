// The host's part (not the engine's code): starts the scene and runs the player loop at 60 frames
// a second, turning the typed commands into taps, button clicks and waits, and describing the screen.
using System;
using System.Reflection;
using DD;
using UnityEngine;
using UnityEngine.UI;

public sealed class Host
{
    public const float FrameTime = 1f / 60f;

    public GameRoot Root => GameRoot.Instance;
    public UIRoot UI => UIRoot.Instance;
    public GamePlayer Player => GameRoot.Instance.player;

    /// <summary>A new scene; prefsFolder, when given, holds the saved values.</summary>
    public Host(string prefsFolder = null)
    {
        PlayerLoop.Reset();
        if (prefsFolder != null) PlayerPrefs.folder = prefsFolder;
        Scene.Build();
        PlayerLoop.Frame(FrameTime);
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < (int)Math.Round(seconds / FrameTime); i++) PlayerLoop.Frame(FrameTime);
    }

    /// <summary>A tap on the screen: a mouse-down for the game, and the full-screen mask's click when it shows.</summary>
    public void Tap()
    {
        bool mask = UI.ButtonPanelMask.gameObject.activeInHierarchy;
        Input.PressMouse();
        PlayerLoop.Frame(FrameTime);
        if (!mask) return;
        UI.ClickGameButtonPanelMask();
        PlayerLoop.Frame(FrameTime);
    }

    /// <summary>
    /// Clicks the button that calls the UIRoot handler name, as the scene's buttons do: only a button
    /// that is on screen (active, not scaled away, not disabled) can be clicked. False for an
    /// unknown name.
    /// </summary>
    public bool Click(string name)
    {
        if (!Scene.Buttons.TryGetValue(name, out var element)) return false;
        var button = element.GetComponent<Button>();
        if (!element.gameObject.activeInHierarchy || element.localScale.x <= 0 || (button != null && !button.enabled))
        {
            Console.WriteLine("(" + name + " is not on screen)");
            return true;
        }
        try { typeof(UIRoot).GetMethod(name).Invoke(UI, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        PlayerLoop.Frame(FrameTime);
        return true;
    }

    /// <summary>One line of what the screen shows.</summary>
    public string Status()
    {
        string line = $"[{Root.CurGameState}] \"{UI.textLevel.text}\" floor {UI.textFloor.text} gold {UI.textGold.text} best {UI.textCup.text}";
        string panel = string.Join(" ", new[] { UI.textPl_level.text, UI.textPl_complete.text, UI.textPl_Congratulation.text });
        if (DDLang.IsCN_And_TW()) panel = string.Join(" ", UI.cn_fail_level_text.text, UI.cnTextPl_level.text);
        if (panel.Trim().Length > 0) line += $" | panel \"{panel.Trim()}\"";
        if (UI.comingsoon.gameObject.activeSelf) line += " | coming soon";
        if (Player != null && Player.gameObject.activeSelf)
            line += $" | player {Player.curState} floor {Player.curFloor} at {Player.transform.position}";
        return line;
    }
}
