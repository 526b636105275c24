/*
 * Keeps the player's persistent values in PlayerPrefs behind a lazily created singleton,
 * sInstance. Each property takes its storage key from its own accessor name and falls back to a
 * static default while the key is absent. Some setters broadcast a DDEvent after writing. Every
 * write goes through Save, which in play mode batches flushes through a delayed call and outside
 * play mode flushes at once.
 */
using System.Reflection;
using UnityEngine;
using DD;
public class GamePref
{
    public const double CONST_MINUTE_PER_ENERGY_恢复一能量需多少分钟 = 5;

    /// <summary>
    /// Created on first access. The constructor is private, so this is the only way to get an
    /// instance.
    /// </summary>
    public static GamePref sInstance
    {
        get
        {
            if(_pref == null)
            {
                _pref = new GamePref();
            }
            return _pref;
        }
    }
    GamePref()
    {
        if(Application.isPlaying)
        {
        }
        Init();
    }
    internal void Init()
    {

    }
#region 数值
    /// <summary>
    /// These static defaults are only read as fallbacks; setters write to PlayerPrefs and never to
    /// these fields.
    /// </summary>
    static int _coin;
    public int Coin
    {
        get
        {
            // Accessor methods are named get_ or set_ plus the property name, so Substring(4)
            // leaves the bare name: get_Coin and set_Coin both use the key Coin.
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _coin);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
        }
    }
    static int _cup;
    public int Cup
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _cup);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
            // The event goes out on every set, even when the value is unchanged; CurrentLevel
            // sends null instead of the value.
            DDEvent.SendEvent(GameEventType.cup_最高分数变更, value);
        }
    }
    static int _JK金块 = 100;
    public int JK金块
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _JK金块);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
            DDEvent.SendEvent(GameEventType.JK_金块值变更消息, value);
        }
    }
    static int _YB银币 = 200;
    public int YB银币
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _YB银币);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
            DDEvent.SendEvent(GameEventType.YB_银币值变更消息, value);
        }
    }
    static int _MaxLevel = int.MaxValue;
    public int MaxLevel
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _MaxLevel);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
        }
    }
    static int _MaxOpenedLevel = int.MaxValue;
    public int MaxOpenedLevel
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _MaxOpenedLevel);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
        }
    }
    static int _CurrentLevel = 1;
    public int CurrentLevel
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetIntDefault(key, _CurrentLevel);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetInt(key, value);
            DDEvent.SendEvent(GameEventType.level_当前关卡变更, null);
        }
    }
    static bool _WeekSubscription;//用户是否订阅周 
    public bool WeekSubscription
    {
        get
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            return GetBoolDefault(key, _WeekSubscription);
        }
        set
        {
            string key = MethodBase.GetCurrentMethod().Name.Substring(4);
            SetBool(key, value);
        }
    }
    /// <summary>
    /// Kept only in memory on the instance and never written to PlayerPrefs.
    /// </summary>
    public int CurrentScoreDQFS当前分数 { get; set; }
#endregion
#region 工具
    float GetFloatDefault(string key, float defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        return defaultValue;
    }
    void SetFloat(string key, float num)
    {
        PlayerPrefs.SetFloat(key, num);
        Save();
    }
    bool GetBoolDefault(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Only a stored 1 reads as true. SetBool writes -1 for false, and any other stored
            // value also reads as false.
            return PlayerPrefs.GetInt(key) == 1;
        }
        return defaultValue;
    }
    void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : -1);
        Save();
    }

    int GetIntDefault(string key, int defaultValue)
    {
        // HasKey decides the fallback, so a stored 0 comes back as 0 instead of the default.
        if(PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }
    void SetInt(string key, int num)
    {
        PlayerPrefs.SetInt(key, num);
        Save();
    }
    string GetStringDefault(string key, string defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }
    void SetString(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
        Save();
    }
    public void Save()
    {
        if(Application.isPlaying)
        {
            // While a delayed save with this name is pending, further calls return, so a burst of
            // writes shares one PlayerPrefs.Save after the delay.
            if(DDDelay.DelayContains("GamePref_Save()"))
            {
                return;
            }
            DDDelay.DelayCall("GamePref_Save()", 1, SaveImmediately);
        }
        else
        {
            // Outside play mode the value is flushed at once instead of scheduled.
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Flushes at once, skipping the delay that Save uses.
    /// </summary>
    public void SaveImmediately()
    {
        PlayerPrefs.Save();
    }
#endregion
    static GamePref _pref;
}
