/*
 * Drives the game's screen-space UI through its states: start screen, in-game HUD, pause, success
 * and fail. Awake records each widget's resting position, and the Show/Exit methods then snap
 * widgets to scale zero, off-screen or transparent and tween them back with DOTween. Button
 * handlers read and set GameRoot.Instance.CurGameState, and several transitions only change that
 * state when a tween finishes or after a delay, so taps are ignored until the animation is done.
 * The settings fan (music, app, bird, share, facebook) shares tweener arrays that each open or
 * close call pauses and replaces, so a new call always takes over from the last one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DD;

public class UIRoot:MonoBehaviour{

	/// <summary>
	/// Set in Awake; other code reaches the UI through this single reference, so only one UIRoot
	/// should exist in a scene.
	/// </summary>
	static public UIRoot Instance;

	public Transform canvas;

	[Header("StartUI")]
	public RectTransform title;
	public RectTransform female;
	public RectTransform male;
	public RectTransform taptostart;
	public RectTransform finger;

	public RectTransform music;
	public RectTransform app;
	public RectTransform bird;
	public RectTransform share;
	public RectTransform facebook;

	public RectTransform setting;
	public RectTransform comingsoon;
	public RectTransform change;
	public RectTransform collect;
	public RectTransform banads;


	[Header("GameUI")]
	public RectTransform ButtonPanelMask;
	public RectTransform Pause;
	public RectTransform Level;
	public RectTransform Gold;
	public RectTransform Cup;

	[Header("Pause")]
	public BlackPanel blackPanel;
	public RectTransform resume;

	[Header("Success")]
	public RectTransform congratulation;
	public RectTransform tapToNext;

	[Header("Fail")]
	public RectTransform save;
	public RectTransform tapToRestart;


	/// <summary>
	/// Resting local positions captured in SetStartPos before any widget is moved; tweens use them
	/// as their "shown" targets.
	/// </summary>
	private Vector3 pos_music;
	private Vector3 pos_app;
	private Vector3 pos_bird;
	private Vector3 pos_share;
	private Vector3 pos_facebook;

	private Vector3 pos_title;
	private Vector3 pos_setting;
	private Vector3 pos_change;
	private Vector3 pos_collect;
	private Vector3 pos_banads;

	private Vector3 pos_finger;


	[Header("Text")]
	public Text textGold;
	public Text textCup;
	public Text textLevel;
	public Text textFloor;
	public Text textPl_level;
	public Text textPl_complete;
	public Text textPl_Congratulation;



	[Header("CN语言")]
	public Text cnTextPl_level;
	public Sprite cn_title;
	public GameObject loveEffect;
	public Sprite cn_taptostart;
	public Sprite cn_banads;
	public RectTransform cnCongratulation;
	public RectTransform cn_level;
	public RectTransform cn_complete;
	public RectTransform cn_congratulation;
	public Sprite cn_taptonext;
	public Sprite cn_save;
	public Sprite cn_taptorestart;
	public RectTransform cn_fail_level;
	public RectTransform cn_fail;
	public Text cn_fail_level_text;
	public Image CN_胜利加油;
	public Sprite sp_加油;
	public Sprite sp_胜利;

	// Use this for initialization
	void Awake () {
		Instance = this;
		InitText();
		SetStartPos();
		SetChinese();
	}


	void SetChinese(){
		// The effect is switched off first so it shows only in the branch below.
		loveEffect.gameObject.SetActive(false);
		if(DDLang.IsCN_And_TW()){
			// SetNativeSize follows each sprite swap so the rect takes the new sprite's pixel size
			// instead of stretching it into the old rect.
			title.GetComponent<Image>().sprite = cn_title;
			title.GetComponent<Image>().SetNativeSize();
			loveEffect.gameObject.SetActive(true);
			taptostart.GetComponent<Image>().sprite = cn_taptostart;
			taptostart.GetComponent<Image>().SetNativeSize();

			tapToNext.GetComponent<Image>().sprite = cn_taptonext;
			tapToNext.GetComponent<Image>().SetNativeSize();

			save.GetComponent<Image>().sprite = cn_save;
			save.GetComponent<Image>().SetNativeSize();

			tapToRestart.GetComponent<Image>().sprite = cn_taptorestart;
			tapToRestart.GetComponent<Image>().SetNativeSize();
		}
	}

	void Start () {
		
	}

	/// <summary>
	/// Captures each widget's current local position as its rest target, then moves the setting,
	/// change and collect buttons from DDPosition placement to bottom-centre anchors.
	/// </summary>
	void SetStartPos(){
		pos_title = title.localPosition;
		pos_setting = setting.localPosition;
		pos_change = change.localPosition;
		pos_collect = collect.localPosition;
		pos_banads = banads.localPosition;

		pos_music = this.music.localPosition;
		pos_app = this.app.localPosition;
		pos_bird = this.bird.localPosition;
		pos_share = this.share.localPosition;
		pos_facebook = this.facebook.localPosition;


		pos_finger = this.finger.localPosition;

		// DDPosition is switched off first so that it cannot reposition these buttons after the
		// new anchors are set.
		CloseDDposition(setting,change,collect);
		setting.anchorMax = new Vector2(0.5f,0);
		setting.anchorMin = new Vector2(0.5f,0);
		change.anchorMax = new Vector2(0.5f,0);
		change.anchorMin = new Vector2(0.5f,0);
		collect.anchorMax = new Vector2(0.5f,0);
		collect.anchorMin = new Vector2(0.5f,0);

		// These overwrite the captured values, so every later tween sends the three buttons to a
		// row 200 units above the bottom edge, at x = -240, 0 and 240 from centre.
		pos_setting = new Vector3(-240,200,0);
		pos_change = new Vector3(0,200,0);
		pos_collect = new Vector3(240,200,0);
		setting.anchoredPosition = pos_setting;
		change.anchoredPosition = pos_change;
		collect.anchoredPosition = pos_collect;


		// From here on banads is null, and the helpers that null-check their arguments skip it.
		banads = null;

	}

	// START游戏开始界面
	void InitStartUI(){
		CloseDDposition(title);SetYLocalPosition(1.5f,title);
		SetActive(title);

		CloseDDposition(setting,change,collect,banads);SetYLocalPosition(-0.5f,setting,change,collect,banads);
		SetActive(setting,change,collect,banads);

		SetActive(music,app,bird,facebook,share);
		CloseDDposition(music,app,bird,share,facebook);
		InitSetting();

		SetScale0(female,male,taptostart,finger);
		SetActive(female,male,taptostart,finger);
		CloseDDposition(finger);
	}

	/// <summary>
	/// The 0.5 s intro tweens start from the state InitStartUI leaves, so the two calls must stay
	/// in this order.
	/// </summary>
	public void ShowStartUI(){
		InitStartUI ();
		title.DOLocalMove(pos_title,0.5f);
		setting.DOAnchorPos(pos_setting, 0.5f);
		change.DOAnchorPos(pos_change, 0.5f);
		collect.DOAnchorPos(pos_collect, 0.5f);
		female.DOScale(1F,0.5f);
		male.DOScale(1,0.5f);
		taptostart.DOScale(1,0.5f).OnComplete(()=>{
			// The state becomes START only once the prompt has grown, so a panel tap during the
			// intro is ignored by ClickGameButtonPanelMask.
			tw_taptostart = taptostart.DOScale(0.9f,0.5f).SetLoops(-1,LoopType.Yoyo);
			GameRoot.Instance.CurGameState = GameState.START;
		});
		finger.DOScale(1f,0.5f).OnComplete(()=>{
			// The endless yoyo loops are kept in fields so that ExitStartUIEnterGame can kill
			// them; a looping tween never ends on its own.
			tw_finger1 = finger.DOBlendableLocalMoveBy(Vector3.up*10,0.5f).SetLoops(-1,LoopType.Yoyo);
			tw_finger2 = finger.DOScale(1.1f,0.5f).SetLoops(-1,LoopType.Yoyo);
		});
	}

	/// <summary>
	/// Handles to the start screen's infinite loops, filled in OnComplete callbacks once the intro
	/// finishes.
	/// </summary>
	Tweener tw_taptostart;
	Tweener tw_finger1;
	Tweener tw_finger2;


	// GAME游戏中界面
	void InitGameUI () {
		SetScale0 (Pause, Level, Gold,Cup);
		SetActive (Pause, Level, Gold, Cup);
	}

	// START -> GAME 开始进入游戏中
	void ExitStartUIEnterGame () {
		// Each getPositionAt call gives a target y off the screen edge while x stays put, so the
		// widgets slide out vertically.
		title.DOLocalMove (new Vector3 (title.localPosition.x, DDPositionAt.getPositionAt (0.5f, 1.5f, true).y,0), 0.5f);
		setting.DOLocalMove (new Vector3 (pos_setting.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		change.DOLocalMove (new Vector3 (pos_change.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		collect.DOLocalMove (new Vector3 (pos_collect.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		banads.DOLocalMove (new Vector3 (pos_banads.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);

		// Kill(false) stops the loop where it is without jumping to its end, and the scale and
		// position are then reset so the shrink tweens below start from the rest values.
		tw_taptostart.Kill(false);
		taptostart.localScale = Vector3.one;

		tw_finger1.Kill(false);
		tw_finger2.Kill(false);
		finger.localPosition = pos_finger;
		finger.localScale = Vector3.one;

		female.DOScale (0, 0.5f);
		male.DOScale (0, 0.5f);
		taptostart.DOScale (0, 0.5f);
		finger.DOScale (0, 0.5f);
		// The HUD must be reset to scale zero before ShowGameUI tweens it up to 1.
		InitGameUI ();
		ShowGameUI();
		textFloor.text = "0";
	}


	void ShowGameUI () {
		// The Pause image and the level/floor texts are faded to zero on success and fail, so
		// their alpha is restored here on each entry.
		Pause.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		Pause.DOScale (1, 0.5f);
		Level.DOScale (1, 0.5f);
		Gold.DOScale (1, 0.5f);
		Cup.DOScale (1, 0.5f);
		if (textLevel.color != new Color (1, 1, 1, 1)) {
			textLevel.color = new Color (1, 1, 1, 1);
		}
		if (textFloor.color != new Color (1, 1, 1, 1)) {
			textFloor.color = new Color (1, 1, 1, 1);
		}
	}

	void InitPauseUI () {
		SetScale0 (resume);
		SetActive(resume);
	}

	// GAME -> PAUSE 游戏暂停
	void ShowPauseUI () {
		blackPanel.FadeHalf ();
		Pause.DOScale (0, 0.5f).SetUpdate (true);
		resume.DOScale (1, 0.5f).SetUpdate (true);

		setting.DOAnchorPos (pos_setting, 0.5f).SetUpdate (true);
		change.DOAnchorPos (pos_change, 0.5f).SetUpdate (true);
		collect.DOAnchorPos (pos_collect, 0.5f).SetUpdate (true);
	}

	void InitSuccessUI () {
		SetScale0 (tapToNext);
		SetActive(tapToNext);
	}

	// GAME成功
	public void ShowSuccessUI () {
		InitSuccessUI ();
		ExitGameEnterSuccess ();
		blackPanel.FadeHalf ();
		if (DDLang.IsCN_And_TW ()) {
			if(GameRoot.Instance.good_ending){
				CN_胜利加油.sprite = sp_胜利;
			}else{
				CN_胜利加油.sprite = sp_加油;
			}
			SetActive (cnCongratulation);
			SetScale0 (cn_level, cn_complete, cn_congratulation);
			cnTextPl_level.text = GamePref.sInstance.CurrentLevel.ToString ();
			// The three pieces grow with delays of 0, 0.15 and 0.3 s, so they appear one after
			// another.
			cn_level.DOScale (1, 0.3f).SetDelay (0f);
			cn_complete.DOScale (1, 0.3f).SetDelay (0.15f);
			cn_congratulation.DOScale (1, 0.3f).SetDelay (0.3f);
		} else {
			SetActive (congratulation);
			// DOText types the string in over 0.5 s; ExitSuccessEnterGame empties the text again
			// so the next run starts blank.
			textPl_level.DOText (string.Format ("level {0}", GamePref.sInstance.CurrentLevel), 0.5f);
			textPl_complete.DOText ("compeleted", 0.5f);
			if(GameRoot.Instance.good_ending){
				textPl_Congratulation.DOText ("Congratulation!", 0.5f);
			}else{
				textPl_Congratulation.DOText ("Come on!", 0.5f);
			}
		}
		tapToNext.DOScale (1, 0.5f);
		// Kept so ExitSuccessEnterGame can stop the endless blink and restore full alpha.
		tw_tapToNext = tapToNext.GetComponent<Image>().DOFade(0,0.8f).SetLoops(-1,LoopType.Yoyo);
		// Setting SUCCESS after 1 s keeps a tap on the panel from skipping to the next level while
		// the panel is still appearing.
		DD.DDDelay.DelayCall (1f, () => {
			GameRoot.Instance.CurGameState = GameState.SUCCESS;
		});

		setting.DOAnchorPos(pos_setting, 0.5f).SetUpdate (true);
		change.DOAnchorPos(pos_change, 0.5f).SetUpdate (true);
		collect.DOAnchorPos(pos_collect, 0.5f).SetUpdate (true);
	}

	// GAME -> SUCCESS 游戏中进入成功，游戏中的UI退出
	void ExitGameEnterSuccess () {
		textLevel.DOFade (0, 0.5f);
		textFloor.DOFade(0, 0.5f);
		Pause.GetComponent<Image>().DOFade(0, 0.5f);
	}

	/// <summary>
	/// Clears the floor counter when a new level starts.
	/// </summary>
	public void ResetNextLevelUI () {
		textFloor.text = "0";
	}

	Tweener tw_tapToNext;

	// SUCCESS -> GAME 成功或成功日进入下一个游戏
	public void ExitSuccessEnterGame(){
		blackPanel.FadeZero ();
		if (DDLang.IsCN_And_TW ()) {
			cn_level.DOScale (0, 0.5f);
			cn_congratulation.DOScale (0, 0.5f);
			cn_complete.DOScale (0, 0.5f);
		} else {
			// On complete, each text is emptied and its alpha set back to 1, so the next DOText
			// types visible characters into an empty label.
			textPl_level.DOFade (0, 0.5f).OnComplete (() => {
				textPl_level.text = string.Empty;
				textPl_level.color = new Color (1, 1, 1, 1);
			});
			textPl_complete.DOFade (0, 0.5f).OnComplete (() => {
				textPl_complete.text = string.Empty;
				textPl_complete.color = new Color (1, 1, 1, 1);
			});
			textPl_Congratulation.DOFade (0, 0.5f).OnComplete (() => {
				textPl_Congratulation.text = string.Empty;
				textPl_Congratulation.color = new Color (1, 1, 1, 1);
			});
		}

		tapToNext.DOScale (0, 0.5f);

		setting.DOLocalMove (new Vector3 (pos_setting.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		change.DOLocalMove (new Vector3 (pos_change.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		collect.DOLocalMove (new Vector3 (pos_collect.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		banads.DOLocalMove (new Vector3 (pos_banads.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);

		Pause.GetComponent<Image> ().DOFade (1, 0.5f);
		textLevel.DOFade (1, 0.5f);
		textFloor.DOFade (1, 0.5f);

		// The null check covers a call made before ShowSuccessUI has ever created the blink tween.
		if(tw_tapToNext!=null){
			tw_tapToNext.Kill(false);
			tapToNext.GetComponent<Image>().color = new Color(1,1,1,1);
		}
	}
		
	/// <summary>
	/// tapToRestart starts at alpha 0 so that its looping fade in ShowFailUI begins from invisible.
	/// </summary>
	void InitFailUI () {
		SetScale0 (save);
		tapToRestart.GetComponent<Image>().color = new Color(1,1,1,0);
		SetActive (tapToRestart, save);
	}

	// GAME -> FAIL 游戏中失败
	public void ShowFailUI () {
		ExitGameEnterFail ();
		InitFailUI ();
		blackPanel.FadeHalf ();

		// Only the branch that matches the language is animated; the other panel's widgets keep
		// whatever state they were last left in.
		if (DDLang.IsCN_And_TW ()) {
			SetScale0 (cn_fail, cn_fail_level);
			SetActive (cn_fail, cn_fail_level);
			cn_fail_level_text.text = GamePref.sInstance.CurrentLevel.ToString ();
			cn_fail_level.DOScale (1, 0.5f);
			cn_fail.DOScale (1, 0.5f).SetDelay(0.1f);
		} else {
			SetActive (congratulation);
			textPl_level.DOText (string.Format ("Level {0}", GamePref.sInstance.CurrentLevel), 0.5f).SetEase (Ease.Linear).SetUpdate (true);
			textPl_complete.DOText ("GAME OVER", 0.5f).SetEase (Ease.Linear).SetUpdate (true);
		}
		save.DOScale (1, 0.5f).SetUpdate (true);
		// Yoyo fade between 0 and 1 every second, starting after 2 s, on unscaled time.
		tw_taptorestart = tapToRestart.GetComponent<Image>().DOFade (1, 1).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo).SetDelay(2).SetUpdate (true);

		// Tweens a local float from 0 to 2 over 2 s only as a timer; its OnComplete sets delay2f,
		// which ClickGameButtonPanelMask needs before it accepts a restart tap in FAIL.
		float time = 0;
		tw_delay2f = DOTween.To (() => {
			return time;
		}, (x) => {
			time = x;
		}, 2, 2)
			.SetUpdate (true)
			.OnComplete (() => {
				delay2f = true;
			});
		
		setting.DOAnchorPos(pos_setting, 0.5f).SetUpdate (true);
		change.DOAnchorPos(pos_change, 0.5f).SetUpdate (true);
		collect.DOAnchorPos(pos_collect, 0.5f).SetUpdate (true);
	}

	void ExitGameEnterFail () {
		textLevel.DOFade (0, 0.5f);
		textFloor.DOFade (0, 0.5f);
		Pause.GetComponent<Image> ().DOFade (0, 0.5f);
	}

	/// <summary>
	/// Public so other code can reach the fail screen's blink and its 2 s timer.
	/// </summary>
	public Tweener tw_taptorestart;
	public Tweener tw_delay2f;

	/// <summary>
	/// Used after a revive through Click_Save: the fail panel closes and the HUD comes back without
	/// going to the start screen.
	/// </summary>
	void ExitFailEnterGame () {
		// Killing the timer keeps its OnComplete from setting delay2f after play has resumed.
		if(tw_delay2f!=null){
			tw_delay2f.Kill(false);
		}
		blackPanel.FadeZero ();

		if (DDLang.IsCN_And_TW ()) {
			cn_fail.DOScale (0, 0.5f);
			cn_fail_level.DOScale (0, 0.5f);
		} else {
			textPl_level.DOFade (0, 0.5f).OnComplete (() => {
				textPl_level.text = string.Empty;
				textPl_level.color = new Color (1, 1, 1, 1);
			});
			textPl_complete.DOFade (0, 0.5f).OnComplete (() => {
				textPl_complete.text = string.Empty;
				textPl_complete.color = new Color (1, 1, 1, 1);
			});
		}

		tw_taptorestart.Kill(false);
		tapToRestart.GetComponent<Image> ().color = new Color (1, 1, 1, 0);

		setting.DOLocalMove (new Vector3 (pos_setting.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		change.DOLocalMove (new Vector3 (pos_change.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		collect.DOLocalMove (new Vector3 (pos_collect.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		banads.DOLocalMove (new Vector3 (pos_banads.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);

		Pause.GetComponent<Image> ().DOFade (1, 0.5f);
		textLevel.DOFade (1, 0.5f);
		textFloor.DOFade (1, 0.5f);

		save.DOScale (0, 0.5f);
	}

	// FAIL -> START 失败日进入游戏开始
	public void ExitFailEnterStart(){
		blackPanel.FadeZero ();

		if (DDLang.IsCN_And_TW ()) {
			cn_fail.DOScale (0, 0.5f);
			cn_fail_level.DOScale (0, 0.5f);
		} else {
			textPl_level.DOFade (0, 0.5f).OnComplete (() => {
				textPl_level.text = string.Empty;
				textPl_level.color = new Color (1, 1, 1, 1);
			});
			textPl_complete.DOFade (0, 0.5f).OnComplete (() => {
				textPl_complete.text = string.Empty;
				textPl_complete.color = new Color (1, 1, 1, 1);
			});
		}

		tw_taptorestart.Kill(false);
		tapToRestart.GetComponent<Image> ().color = new Color (1, 1, 1, 0);

		setting.DOLocalMove (new Vector3 (pos_setting.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		change.DOLocalMove (new Vector3 (pos_change.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		collect.DOLocalMove (new Vector3 (pos_collect.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		banads.DOLocalMove (new Vector3 (pos_banads.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);

		save.DOScale (0, 0.5f);

		Cup.gameObject.SetActive (false);
		Gold.gameObject.SetActive (false);

		ShowStartUI ();
	}



	/// <summary>
	/// Coin count shown in the label, counted here apart from GamePref once InitText has copied the
	/// starting value.
	/// </summary>
	public int uiCoinCount;
	// 文本显隐和赋值
	void InitText () {
		textGold.text = GamePref.sInstance.Coin.ToString();
		uiCoinCount = GamePref.sInstance.Coin;
		textCup.text = GamePref.sInstance.Cup.ToString();
		textLevel.text = string.Format(DD.DDLang.GetString("leveltxt"), GamePref.sInstance.CurrentLevel);
		textFloor.text = "0";

		DD.DDEvent.AddListener (this, GameEventType.gold_金币变更, ShowGoldText);
		DD.DDEvent.AddListener (this, GameEventType.cup_最高分数变更, ShowCupText);
		DD.DDEvent.AddListener (this, GameEventType.level_当前关卡变更, ShowLevelText);
		DD.DDEvent.AddListener (this, GameEventType.floor_当前分数变更, ShowFloorText);
	}
	/// <summary>
	/// Adds one per event and ignores the payload, so one event must be raised per coin. For
	/// example, a start of 10 and three events show 13.
	/// </summary>
	void ShowGoldText (object obj) {
		uiCoinCount ++;
		textGold.text = uiCoinCount.ToString();
	}
	void ShowCupText (object obj) {
		// The payload must be a boxed int or the cast throws. The best score is raised only when
		// it is higher, so 7 against a stored 9 changes nothing.
		int cup = (int)obj;
		if (cup > GamePref.sInstance.Cup) {
			GamePref.sInstance.Cup = cup;
			textCup.text = GamePref.sInstance.Cup.ToString();
		}
	}
	void ShowLevelText (object obj) {
		textLevel.text = string.Format(DD.DDLang.GetString("leveltxt"), GamePref.sInstance.CurrentLevel);
	}
	/// <summary>
	/// The payload must be a boxed int.
	/// </summary>
	void ShowFloorText (object obj) {
		int floor = (int)obj;
		textFloor.text = floor.ToString();
	}

	/// <summary>
	/// Collapses every fan button onto pos_setting at scale zero and alpha zero, the closed state
	/// that Click_Setting opens from.
	/// </summary>
	void InitSetting() {
		music.localPosition = pos_setting;
		app.localPosition = pos_setting;
		bird.localPosition = pos_setting;
		share.localPosition = pos_setting;
		facebook.localPosition = pos_setting;
		SetScale0 (music, app, bird, share, facebook);
		SetFade0 (music, app, bird, share, facebook);
	}


	/// <summary>
	/// One tweener per fan button, for scale, position and fade. Each new call pauses the old
	/// tweens before replacing them, so opening and closing in quick succession never leaves two
	/// tweens working on one property.
	/// </summary>
	private Tweener[] setting_tws_scale;
	private Tweener[] setting_tws_pos;
	private Tweener[] setting_fade;
	/// <summary>
	/// Tracks whether the fan is open, and Click_Setting toggles it.
	/// </summary>
	private bool openSetting;
	/// <summary>
	/// Becomes true 2 s after ShowFailUI; it gates the restart tap.
	/// </summary>
	public bool delay2f;
	/// <summary>
	/// Duration in seconds of every fan animation.
	/// </summary>
	private float twtime = 0.5F;

	void SetUnable (params RectTransform[] ui) {
		for (int i = 0; i < ui.Length; i++) {
			ui [i].gameObject.SetActive (false);
		}
	}

	void SetScale0 (params RectTransform[] ui) {
		for (int i = 0; i < ui.Length; i++) {
			ui [i].localScale = Vector3.zero;
		}
	}

	void SetFade0 (params RectTransform[] ui) {
		for (int i = 0; i < ui.Length; i++) {
			ui [i].GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		}
	}

	/// <summary>
	/// The array is sized on the first call to the number of widgets passed, so later calls need
	/// the same count. Only factors 1 (grow with an overshoot) and 0 (shrink) start tweens; any
	/// other value just pauses the old ones.
	/// </summary>
	void ScaleTo(float factor, params RectTransform[] ui) {
		if (setting_tws_scale != null) {
			for (int i = 0; i < setting_tws_scale.Length; i++) {
				setting_tws_scale [i].Pause ();
			}
		} else {
			setting_tws_scale = new Tweener[ui.Length];
		}
		if (factor == 1) {
			for (int i = 0; i < ui.Length; i++) {
				setting_tws_scale [i] = ui [i].DOScale (factor, twtime).SetEase (Ease.OutBack, 2).SetUpdate(true);
			}
		} else if (factor == 0) {
			for (int i = 0; i < ui.Length; i++) {
				setting_tws_scale [i] = ui [i].DOScale (factor, twtime).SetEase (Ease.OutExpo).SetUpdate(true);
			}
		}
	}

	// 往目标位置移动
	void MoveToTarget () {
		if (setting_tws_pos != null) {
			for (int i = 0; i < setting_tws_pos.Length; i++) {
				setting_tws_pos [i].Pause ();
			}
		} else {
			setting_tws_pos = new Tweener[5];
		}
		setting_tws_pos [0] = music.DOLocalMove (pos_music, twtime).SetUpdate(true);
		setting_tws_pos [1] = app.DOLocalMove (pos_app, twtime).SetUpdate(true);
		setting_tws_pos [2] = bird.DOLocalMove (pos_bird, twtime).SetUpdate(true);
		setting_tws_pos [3] = share.DOLocalMove (pos_share, twtime).SetUpdate(true);
		setting_tws_pos [4] = facebook.DOLocalMove (pos_facebook, twtime).SetUpdate(true);
	}

	// 往0点移动
	void MoveToZero () {
		if (setting_tws_pos != null) {
			for (int i = 0; i < setting_tws_pos.Length; i++) {
				setting_tws_pos [i].Pause ();
			}
		} else {
			setting_tws_pos = new Tweener[5];
		}
		setting_tws_pos [0] = music.DOLocalMove (setting.localPosition, twtime).SetUpdate(true);
		setting_tws_pos [1] = app.DOLocalMove (setting.localPosition, twtime).SetUpdate(true);
		setting_tws_pos [2] = bird.DOLocalMove (setting.localPosition, twtime).SetUpdate(true);
		setting_tws_pos [3] = share.DOLocalMove (setting.localPosition, twtime).SetUpdate(true);
		setting_tws_pos [4] = facebook.DOLocalMove (setting.localPosition, twtime).SetUpdate(true);
	}

	/// <summary>
	/// Works like ScaleTo but on each widget's Image alpha; every widget passed needs an Image
	/// component.
	/// </summary>
	void ChangeFade(float factor, params RectTransform[] ui) {
		if (setting_fade != null) {
			for (int i = 0; i < setting_fade.Length; i++) {
				setting_fade [i].Pause ();
			}
		} else {
			setting_fade = new Tweener[ui.Length];
		}
		if (factor == 1) {
			for (int i = 0; i < ui.Length; i++) {
				setting_fade [i] = ui [i].GetComponent<Image> ().DOFade (factor, twtime).SetEase (Ease.Linear).SetUpdate(true);
			}
		} else if (factor == 0) {
			for (int i = 0; i < ui.Length; i++) {
				setting_fade [i] = ui [i].GetComponent<Image> ().DOFade (factor, twtime).SetEase (Ease.OutExpo).SetUpdate(true);
			}
		}
	}

	// 关闭DD适配，改用UI锚点适配
	void CloseDDposition(params RectTransform[] ui){
		for (int i = 0; i < ui.Length; i++) {
			if (ui [i] != null) {
				DDPosition ddPos = ui [i].GetComponent<DDPosition> ();
				ddPos.enabled = false;
			}
		}
	}

	/// <summary>
	/// Keeps x and sets y to the y from getPositionAt(0, y, true), so values like 1.5 and -0.5 put
	/// widgets past the top or bottom edge.
	/// </summary>
	void SetYLocalPosition (float y, params RectTransform[] ui) {
		for (int i = 0; i < ui.Length; i++) {
			if (ui [i] != null) {
				ui [i].localPosition = new Vector2 (ui [i].localPosition.x, 
					DDPositionAt.getPositionAt (0, y, true).y);
			} 
		}
	}

	void SetActive (params RectTransform[] ui) {
		for (int i = 0; i < ui.Length; i++) {
			if (ui [i] != null) {
				ui [i].gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Closes the fan only if it is open, so callers can use it before any transition without
	/// reopening it.
	/// </summary>
	public void HandleSetting () {
		if (openSetting) {
			openSetting = false;
			ScaleTo (0, music, app, bird, share, facebook);
			MoveToZero ();
			ChangeFade (0, music, app, bird, share, facebook);
		}
	}


	/// <summary>
	/// The full-screen mask takes panel taps in START, SUCCESS and FAIL and is hidden in GAME and
	/// PAUSE; any other state leaves it as it is.
	/// </summary>
	public void HandleButtonPanel () {
		switch (GameRoot.Instance.CurGameState) {
		case GameState.START:
			ButtonPanelMask.gameObject.SetActive (true);
			break;
		case GameState.GAME:
			ButtonPanelMask.gameObject.SetActive (false);
			Pause.GetComponent<Button> ().enabled = true;
			break;
		case GameState.PAUSE:
			ButtonPanelMask.gameObject.SetActive (false);
			break;
		case GameState.FAIL:
			ButtonPanelMask.gameObject.SetActive (true);
			break;
		case GameState.SUCCESS:
			ButtonPanelMask.gameObject.SetActive (true);
			break;
		}
	}

	// ButtonPanel 点击后
	public void ClickGameButtonPanelMask () {
		if (GameRoot.Instance.CurGameState == GameState.START) {
			GamePool.SpawnButton (this);
			HandleComingsoon ();
			HandleSetting ();

			ExitStartUIEnterGame ();

			// Reuses an existing map, otherwise picks the character at random: a Random.value of
			// 0.3 gives MALE, 0.7 gives FEMALE.
			if (GameRoot.Instance.gameMap != null) {
				GameRoot.Instance.SetActiveMapAndPlayer ();
			} else {
				if (UnityEngine.Random.value < 0.5f) {
					GameRoot.Instance.Init_Map_Camera_Player (PlayerSex.MALE);
				} else {
					GameRoot.Instance.Init_Map_Camera_Player (PlayerSex.FEMALE);
				}
			}

			GameRoot.Instance.CurGameState = GameState.GAME;

		} else if (GameRoot.Instance.CurGameState == GameState.SUCCESS) {
			GamePool.SpawnButton (this);
			HandleComingsoon ();
			HandleSetting ();

			// The level rises before the music call and the UI reset, so everything that reads
			// CurrentLevel after this line sees the new level.
			GamePref.sInstance.CurrentLevel++;
			HandleBgMusic ();

			ExitSuccessEnterGame ();
			ResetNextLevelUI ();

			GameRoot.Instance.HandleLastLevel ();
			GameRoot.Instance.NextLevel ();

			GameRoot.Instance.CurGameState = GameState.GAME;

		} else if (GameRoot.Instance.CurGameState == GameState.FAIL) {
			// Taps during the first 2 s of the fail screen do nothing.
			if (delay2f) {
				GamePool.SpawnButton (this);
				HandleComingsoon ();
				HandleSetting ();

				// Cleared so that the next failure has to wait out its own 2 s timer.
				delay2f = false;

				HandleBgMusic ();

				ExitFailEnterStart ();
				GameRoot.Instance.EnterRestart ();
				GameRoot.Instance.CurGameState = GameState.EMPTY;
			}
		}
	}

	public void HandleBgMusic () {
		if (DDPool.GetMusicEnabled ()) {
			GameRoot.Instance.PlayBGMusic ();
		}
	}

	public void Click_Save () {
		GamePool.SpawnButton (this);
		// The revive runs only when the rewarded ad reports success; a failed or skipped ad leaves
		// the fail screen up.
		DDAd.sInstance.RewardAdShow (aSuccess => {
			if (!aSuccess)
				return;
			delay2f = false;
			HandleBgMusic ();

			ExitFailEnterGame ();
			GameRoot.Instance.SavePlayer ();
		});
	}

	/// <summary>
	/// Toggles the fan: opening grows, spreads and fades in the five buttons, closing reverses all
	/// three.
	/// </summary>
	public void Click_Setting () {
		GamePool.SpawnButton (this);
		HandleComingsoon ();

		if (!openSetting) {
			openSetting = true;
			ScaleTo (1, music, app, bird, share, facebook);
			MoveToTarget ();
			ChangeFade (1, music, app, bird, share, facebook);
		} else {
			openSetting = false;
			ScaleTo (0, music, app, bird, share, facebook);
			MoveToZero ();
			ChangeFade (0, music, app, bird, share, facebook);
		}
	}

	public void ClickPause () {
		if (GameRoot.Instance.CurGameState == GameState.GAME) {
			GamePool.SpawnButton (this);
			GameRoot.Instance.CurGameState = GameState.PAUSE;
			// Stopping time freezes gameplay; pause-screen tweens use unscaled time and keep
			// running.
			Time.timeScale = 0;
			InitPauseUI ();
			ShowPauseUI ();
			// The half-dark panel now catches raycasts, so taps cannot reach the game behind it
			// while paused.
			blackPanel.image.raycastTarget = true;
			DDPool.StopMusic ();
		}
	}

	/// <summary>
	/// No state check is made here; time is restored, the open fan is closed and the pause screen
	/// is reversed.
	/// </summary>
	public void ClickResume () {
		GamePool.SpawnButton (this);
		GameRoot.Instance.CurGameState = GameState.GAME;
		Time.timeScale = 1;

		if (openSetting) {
			openSetting = false;
			ScaleTo (0, music, app, bird, share, facebook);
			MoveToZero ();
			ChangeFade (0, music, app, bird, share, facebook);
		}
		blackPanel.FadeZero ();
		Pause.DOScale (1, 0.5f);
		setting.DOLocalMove (new Vector3 (pos_setting.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		change.DOLocalMove (new Vector3 (pos_change.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		collect.DOLocalMove (new Vector3 (pos_collect.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);
		banads.DOLocalMove (new Vector3 (pos_banads.x, DDPositionAt.getPositionAt (0, -0.5f, true).y), 0.5f);

		resume.DOScale (0, 0.5f);

		blackPanel.image.raycastTarget = false;
		GameRoot.Instance.PlayBGMusic ();

	}
		
	/// <summary>
	/// Starts a game as the male character directly from the start screen, skipping the random
	/// pick.
	/// </summary>
	public void ClickMale () {
		GamePool.SpawnButton (this);
		HandleComingsoon ();
		HandleSetting ();
		ExitStartUIEnterGame ();
		GameRoot.Instance.Init_Map_Camera_Player (PlayerSex.MALE);
		GameRoot.Instance.CurGameState = GameState.GAME;
	}

	public void ClickFemale () {
		GamePool.SpawnButton (this);
		HandleComingsoon ();
		HandleSetting ();
		ExitStartUIEnterGame ();
		GameRoot.Instance.Init_Map_Camera_Player (PlayerSex.FEMALE);
		GameRoot.Instance.CurGameState = GameState.GAME;
	}

	public Sprite playMusic;
	public Sprite noPlayMusic;

	/// <summary>
	/// One toggle drives both the music and the audio flags, and the icon sprite follows the new
	/// state.
	/// </summary>
	public void ClickMusic () {
		GamePool.SpawnButton (this);
		if (DDPool.GetMusicEnabled ()) {
			DDPool.StopMusic ();
			DDPool.SetMusicEnabled (false);
			DDPool.SetAudioEnabled (false);
			music.GetComponent<Image> ().sprite = noPlayMusic;

		} else {
			DDPool.SetMusicEnabled (true);
			DDPool.SetAudioEnabled (true);
			GameRoot.Instance.PlayBGMusic ();
			music.GetComponent<Image> ().sprite = playMusic;

		}
	}

	public void ClickMoreApps () {
		GamePool.SpawnButton (this);
		DDMoreApps.Open ();
	}

	public void ClickShare () {
		GamePool.SpawnButton (this);
		DDShare.DoShareNative (null);
	}

	public void ClickTwitter () {
		GamePool.SpawnButton (this);
		DDTwiter.OpenTwitterPage ();
	}

	public void ClickFacebook () {
		GamePool.SpawnButton (this);
		DDFacebook.OpenFacebookPage ();
	}

	public void ClickReview () {
		GamePool.SpawnButton (this);
		HandleComingsoon ();
		HandleSetting ();
		DDReview.Review评论评星 ();
	}

	public void ClickRemoveAds () {
		GamePool.SpawnButton (this);
		HandleComingsoon ();
		HandleSetting ();
		// If no-ads is already owned, a message is shown and no purchase starts.
		if(DDAd.IsNoAd()){
			DDMsg.msgBox("You aleady bought it.");
			return;
		}
		// A non-empty errInfo means the purchase failed; it is logged and the no-ads flag is left
		// unchanged.
		DDIap.sInstance.Buy ("item01", (aItemID, errInfo) => {
			if (!string.IsNullOrEmpty (errInfo)) {
				DDLog.LogError (errInfo);
				return;
			}
			DDAd.sInstance.SetBuyNoADSuccess(true);
			DDMsg.msgBox("Now the ad removed forever.");
		});
	}

	/// <summary>
	/// Toggles the coming-soon panel, while HandleComingsoon below can only hide it.
	/// </summary>
	public void ChangeSkin () {
		GamePool.SpawnButton (this);
		HandleSetting ();
		if (comingsoon.gameObject.activeSelf) {
			comingsoon.gameObject.SetActive (false);
		} else {
			comingsoon.gameObject.SetActive (true);
		}
	}

	public void HandleComingsoon () {
		if (comingsoon.gameObject.activeSelf) {
			comingsoon.gameObject.SetActive (false);
		}
	}
}
