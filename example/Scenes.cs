// The host's part that the engine's scene files would play: each scene built in code, with the
// inspector fields set and the button clicks wired to the scripts' methods.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code: each registered builder creates the scene's objects, attaches the
/// scripts, fills their fields and wires each Button's onClick to a script method.
/// </summary>
public static class Scenes
{
	/// <summary>English, Chinese and pinyin names of the 30 flags.</summary>
	static readonly string[] Countries = {
		"France|法国|Fǎguó", "Germany|德国|Déguó", "Italy|意大利|Yìdàlì", "Spain|西班牙|Xībānyá", "China|中国|Zhōngguó",
		"Japan|日本|Rìběn", "Brazil|巴西|Bāxī", "Canada|加拿大|Jiānádà", "Mexico|墨西哥|Mòxīgē", "India|印度|Yìndù",
		"Russia|俄罗斯|Éluósī", "Egypt|埃及|Āijí", "Greece|希腊|Xīlà", "Sweden|瑞典|Ruìdiǎn", "Norway|挪威|Nuówēi",
		"Finland|芬兰|Fēnlán", "Ireland|爱尔兰|Ài'ěrlán", "Poland|波兰|Bōlán", "Portugal|葡萄牙|Pútáoyá", "Turkey|土耳其|Tǔ'ěrqí",
		"Kenya|肯尼亚|Kěnníyà", "Chile|智利|Zhìlì", "Peru|秘鲁|Bìlǔ", "Argentina|阿根廷|Āgēntíng", "Australia|澳大利亚|Àodàlìyà",
		"Thailand|泰国|Tàiguó", "Vietnam|越南|Yuènán", "Korea|韩国|Hánguó", "Cuba|古巴|Gǔbā", "Nigeria|尼日利亚|Nírìlìyà",
	};

	/// <summary>
	/// The first argument of each Register is the scene name used when loading, so the back button
	/// of LevelNav, which names "TitleScreen2", reaches the level select screen.
	/// </summary>
	public static void RegisterAll()
	{
		Host.Register("Splash", Splash);
		Host.Register("Title", Title);
		Host.Register("TitleScreen2", LevelSelectScreen);
		Host.Register("LevelNav", LevelNav);
		Host.Register("ProgressDemo", ProgressDemoScene);
		for (int n = 1; n <= 6; n++)
		{
			// This per-pass copy is needed because the for variable n is one variable shared by
			// every pass, so lambdas capturing it would all see 7 once the loop ends.
			int level = n;
			Host.Register("Level" + n, () => StoryLevel(level));
			Host.Register("FreePlay" + n, () => FreePlay(level));
		}
	}

	/// <summary>A new scene object, under parent when one is given, carrying a T.</summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		// Every new GameObject starts as a root of the running scene, and SetParent then moves it
		// under parent.
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	/// <summary>A sound or effect prefab: it removes itself 3 s after it is spawned.</summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = Host.Prefab(name);
		prefab.AddComponent<MeshRenderer>();
		prefab.AddComponent<AutoDestroy>();
		return prefab;
	}

	/// <summary>Sets one of a script's numbered fields, such as Flag12 or AnswerPos3_English.</summary>
	static void Set(object script, string field, object value)
	{
		// Looks up the public field by its exact name: a misspelt name makes GetField return null
		// and SetValue throw, and a value of the wrong type throws as well.
		script.GetType().GetField(field).SetValue(script, value);
	}

	/// <summary>The 30 flag prefabs: a texture named after the country, the three names, and a sound named Audio.</summary>
	static List<GameObject> Flags()
	{
		List<GameObject> flags = new List<GameObject>();
		foreach (string country in Countries)
		{
			// Each entry splits into English, Chinese and pinyin; the English name serves as the
			// prefab name, the texture name and the English text.
			string[] names = country.Split('|');
			GameObject flag = Host.Prefab(names[0]);
			flag.AddComponent<MeshRenderer>().sharedMaterial.mainTexture = new Texture(names[0]);
			Add<Text>("English", flag).text = names[0];
			Add<Text>("Chinese", flag).text = names[1];
			Add<Text>("Phonetic", flag).text = names[2];
			// The child named Audio carries an AutoDestroy, like the sound prefabs that Prefab
			// makes.
			Add<AutoDestroy>("Audio", flag);
			flags.Add(flag);
		}
		return flags;
	}

	static void Splash()
	{
		// BeldaVex sits on the object that carries the scene's Light, with nextScreen set to
		// Title.
		BeldaVex splash = Add<Light>("Light").gameObject.AddComponent<BeldaVex>();
		splash.Audio = Prefab("Audio_Splash");
		splash.nextScreen = "Title";
	}

	static void Title()
	{
		GameObject press = Prefab("Audio_Press");
		MeshRenderer fader = Add<MeshRenderer>("Fader");
		// The fader starts black with alpha 0, fully transparent.
		fader.sharedMaterial.color = new Color(0, 0, 0, 0);

		Text start = Add<Text>("Start");
		start.text = "Start";
		EnterButton enter = start.gameObject.AddComponent<EnterButton>();
		enter.thisText = start;
		enter.thisButton = start.gameObject.AddComponent<Button>();
		enter.Audio_ButtonLight = Prefab("Audio_ButtonLight");
		ScreenNav nav = start.gameObject.AddComponent<ScreenNav>();
		nav.screenfader = fader.gameObject;
		nav.Audio_PressButton = Prefab("Audio_PressButton");
		// Clicking Start runs ScreenNav.PressStart; EnterButton is given the same Button and Text.
		enter.thisButton.onClick.AddListener(nav.PressStart);

		GameExit exit = Add<GameExit>("Exit");
		exit.Audio_Press = press;
		exit.gameObject.AddComponent<Button>().onClick.AddListener(exit.ButtonPressed);
		// Both rate buttons share the one press prefab; isChinese is true only for RateCN.
		foreach (string name in new[] { "Rate", "RateCN" })
		{
			AppRate rate = Add<AppRate>(name);
			rate.Audio_Press = press;
			rate.isChinese = name == "RateCN";
			rate.gameObject.AddComponent<Button>().onClick.AddListener(rate.Rate);
		}
		// AskUserRate goes only on the English Rate object.
		Host.Find("Rate").AddComponent<AskUserRate>();

		// The scenery.
		Add<MeshRenderer>("Background").gameObject.AddComponent<BackgroundScroll>().speed = 0.1f;
		Add<SpriteRenderer>("Clouds").gameObject.AddComponent<BackgroundScrollSprite>().speed = 0.05f;
		CameraTiltByMousePos tilt = Add<CameraTiltByMousePos>("Camera");
		tilt.tiltAmount = new Vector2(10, 5);
		tilt.movemount = new Vector2(1, 0.5f);
		Add<WorldSpin>("World");
		TextScroll ticker = Add<TextScroll>("Ticker");
		ticker.toXpos = -20;
		ticker.Time = 10;
		ObjectScroll cloud = Add<ObjectScroll>("Cloud");
		cloud.speed = 4;
		cloud.xMoveTo = 10;
		cloud.xResetTo = -10;
		GenericThrob logo = Add<GenericThrob>("Logo");
		// The chained assignment sets both scales to 1.1.
		logo.xScale = logo.yScale = 1.1f;
		logo.yMove = 0.2f;
		logo.speed = 1;
		logo.delay = 0.5f;
		FadeFrom fadeIn = Add<MeshRenderer>("Title").gameObject.AddComponent<FadeFrom>();
		fadeIn.time = 2;
		GenericFadeScript glow = Add<MeshRenderer>("Glow").gameObject.AddComponent<GenericFadeScript>();
		glow.fadeAmount = 0.3f;
		glow.fadeTime = 1;
		glow.fadeDelay = 1;
		GenericMove plane = Add<GenericMove>("Plane");
		plane.yMove = -3;
		plane.time = 1.5f;
		GenericShake shaker = Add<GenericShake>("Shaker");
		shaker.xShake = shaker.yShake = 0.2f;
		shaker.time = 1;
		RotateFrom spinner = Add<RotateFrom>("Spinner");
		spinner.Z = 180;
		spinner.time = 1.5f;
		ScaleTo badge = Add<ScaleTo>("Badge");
		badge.xScale = badge.yScale = badge.zScale = 2;
		badge.time = 1;
		UI_Fade overlay = Add<UI_Fade>("Overlay");
		// The fade's target is an Image on the Overlay object itself.
		overlay.UiObject = overlay.gameObject.AddComponent<Image>();
		overlay.time = 1.5f;
		Add<PositionTester>("Cutout").gameObject.AddComponent<MeshRenderer>();
	}

	static void LevelSelectScreen()
	{
		List<GameObject> flags = Flags();
		GameObject press = Prefab("Audio_Press");
		for (int n = 1; n <= 6; n++)
		{
			// Level 1's parent is "Open"; any later level's parent is the one before it, so Level3
			// gets "Level2". FlagSelection below gets the same value.
			string parentLevel = n == 1 ? "Open" : "Level" + (n - 1);
			Text text = Add<Text>("Level" + n);
			text.text = "Level " + n;
			GameObject level = text.gameObject;

			LevelSelect select = level.AddComponent<LevelSelect>();
			select.whichLevel = n;
			select.LoadWhichScreen = "LevelNav";
			select.Audio_Press = press;
			LevelOpenStatus status = level.AddComponent<LevelOpenStatus>();
			status.ParentLevel = parentLevel;
			status.thisText = text;
			status.thisButton = level.AddComponent<Button>();
			// The level's Button is held by LevelOpenStatus, but its click goes to
			// LevelSelect.ButtonPressed, whose LoadWhichScreen is LevelNav.
			status.thisButton.onClick.AddListener(select.ButtonPressed);
			status.thisLock = Add<MeshRenderer>("Lock" + n, level).gameObject;
			status.playButton = Add<MeshRenderer>("Play" + n, level).gameObject;
			status.border = Add<MeshRenderer>("Border" + n, level).gameObject;

			CurrentRankDisplay rank = level.AddComponent<CurrentRankDisplay>();
			rank.thisLevelVar = "Level" + n;
			// The rank objects are made with new GameObject and so stay roots, not children of the
			// level; only Gold starts active.
			rank.Rank_Gold = new GameObject("Gold" + n);
			rank.Rank_Silver = new GameObject("Silver" + n);
			rank.Rank_Bronze = new GameObject("Bronze" + n);
			rank.Rank_Silver.SetActive(false);
			rank.Rank_Bronze.SetActive(false);

			FlagSelection flag = level.AddComponent<FlagSelection>();
			flag.ThisFlag = Add<MeshRenderer>("Flag" + n, level).gameObject;
			// Level n takes the five flags from index (n - 1) * 5, in Countries order: level 2
			// gets indices 5 to 9, Japan to India, and level 6 ends at index 29, the last.
			for (int k = 1; k <= 5; k++)
				Set(flag, "flag" + k, flags[(n - 1) * 5 + k - 1]);
			flag.ParentLevel = parentLevel;
			flag.ThisLevelVar = "Level" + n;
			flag.Medal_Gold = Add<MeshRenderer>("MedalGold" + n, level).gameObject;
			flag.Medal_Silver = Add<MeshRenderer>("MedalSilver" + n, level).gameObject;
			flag.Medal_Bronze = Add<MeshRenderer>("MedalBronze" + n, level).gameObject;
			// The medals start at scale zero.
			foreach (GameObject medal in new[] { flag.Medal_Gold, flag.Medal_Silver, flag.Medal_Bronze })
				medal.transform.localScale = new Vector3();
		}
		ResetPrefs reset = Add<ResetPrefs>("Reset");
		reset.gameObject.AddComponent<Button>().onClick.AddListener(reset.PrefReset);
		// InstantSceenLoad here and InstantScreenLoad in LevelNav are two different types; this
		// one is given Title.
		InstantSceenLoad back = Add<InstantSceenLoad>("Back");
		back.LoadWhichScreen = "Title";
		back.gameObject.AddComponent<Button>().onClick.AddListener(back.ButtonPressed);
	}

	static void LevelNav()
	{
		GS_LevelNav nav = Add<GS_LevelNav>("LevelName");
		nav.Text_LevelDisplay = nav.gameObject.AddComponent<Text>();
		nav.Audio_Press = Prefab("Audio_Press");
		for (int n = 1; n <= 6; n++)
		{
			// Three fields per level: for n = 3, Level3 gets the label "Level 3", Level3String the
			// story scene "Level3" and FS_Level3String the scene "FreePlay3".
			Set(nav, "Level" + n, "Level " + n);
			Set(nav, "Level" + n + "String", "Level" + n);
			Set(nav, "FS_Level" + n + "String", "FreePlay" + n);
		}
		Add<Button>("Play").onClick.AddListener(nav.LoadMainGame);
		Add<Button>("FreePlay").onClick.AddListener(nav.LoadFreePlay);
		InstantScreenLoad back = Add<InstantScreenLoad>("Back");
		// Back is given the level select screen and shares the nav's press prefab.
		back.LoadWhichScreen = "TitleScreen2";
		back.Audio_Press = nav.Audio_Press;
		back.gameObject.AddComponent<Button>().onClick.AddListener(back.ButtonPressed);
	}

	static void StoryLevel(int n)
	{
		List<GameObject> flags = Flags();
		GameObject press = Prefab("Audio_Press");

		// The power bar: PB_ColorControl1 runs before PBManager, which clears the flags it reads.
		ProgressBarController bar = Add<ProgressBarController>("PowerBar");
		bar.gameObject.AddComponent<MeshRenderer>();
		// AddComponent appends each behaviour to Host.behaviours as it is attached, so the order
		// of these AddComponent calls sets their order in that list.
		PB_ColorControl1 colours = bar.gameObject.AddComponent<PB_ColorControl1>();
		colours.thisPB = bar;
		colours.NormalColor = Color.blue;
		colours.Flash_Correct = Color.green;
		colours.Flash_Wrong = Color.red;
		colours.Flash_Emergency = Color.yellow;
		bar.gameObject.AddComponent<PBManager>().thisPB = bar;

		NewGameManager manager = Add<NewGameManager>("Manager");
		// Flag1 to Flag30 take the 30 flags in Countries order.
		for (int i = 1; i <= 30; i++)
			Set(manager, "Flag" + i, flags[i - 1]);
		for (int i = 1; i <= 25; i++)
		{
			MeshRenderer slot = Add<MeshRenderer>("Slot" + i);
			// The slots sit 2 units apart along y 1.5: slot 1 at x 1.55, slot 2 at -0.45 and slot
			// 25 at -46.45.
			slot.transform.position = new Vector3(1.55f - 2 * (i - 1), 1.5f, 0);
			Set(manager, "Pos" + i, slot.gameObject);
		}
		manager.FlagFadeCover = Add<Image>("FlagCover");
		manager.Screenfader = Add<Image>("Fader");
		manager.Audio_LevelBegin = Prefab("Audio_LevelBegin");
		manager.EXP_FlagEntrance = Prefab("EXP_FlagEntrance");
		manager.FlagAfterBurner = Prefab("FlagAfterBurner");

		Timer timer = Add<Timer>("Timer");
		timer.TimerText = Add<Text>("TimerText").gameObject;
		timer.thisPB = bar;
		timer.Audio_10sec = Prefab("Audio_10sec");
		timer.TickTockAudio = Prefab("Audio_TickTock");
		timer.Audio_Danger = Prefab("Audio_Danger");

		AnswerTimer answerTimer = Add<AnswerTimer>("AnswerTimer");
		answerTimer.AnswerTimeDisplay = Add<Image>("AnswerClock");
		answerTimer.thisPB = bar;
		answerTimer.StartColor = Color.green;
		answerTimer.FinishColor = Color.red;
		answerTimer.smooth = 7;

		// Each key below is an AnswerButton field name; a word gets the _FlyingText suffix, so the
		// Great prefab goes into Great_FlyingText. The prefabs are made once and shared by all
		// four buttons.
		string[] sounds = { "Audio_Correct", "Audio_Fail", "Audio_ButtonPressCorrect", "Audio_ButtonPressWrong", "Exp_Correct" };
		string[] words = { "Great", "Right", "Correct", "Oohyeah", "Wrong", "Bad", "TooSlow" };
		Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		foreach (string sound in sounds)
			prefabs[sound] = Prefab(sound);
		foreach (string word in words)
			prefabs[word + "_FlyingText"] = Prefab(word);
		for (int k = 1; k <= 4; k++)
		{
			Text answer = Add<Text>("Answer" + k);
			Set(manager, "AnswerPos" + k, answer);
			AnswerButton button = answer.gameObject.AddComponent<AnswerButton>();
			button.ButtonNumber = k;
			button.thisPB = bar;
			button.tick = Add<MeshRenderer>("Tick" + k, answer.gameObject).gameObject;
			button.cross = Add<MeshRenderer>("Cross" + k, answer.gameObject).gameObject;
			// A new Vector3 is all zeros, so tick and cross start at scale zero.
			button.tick.transform.localScale = button.cross.transform.localScale = new Vector3();
			foreach (var prefab in prefabs)
				Set(button, prefab.Key, prefab.Value);
			Button click = answer.gameObject.AddComponent<Button>();
			// Each answer's click goes to both its AnswerButton and the shared AnswerTimer.
			click.onClick.AddListener(button.AnswerPress);
			click.onClick.AddListener(answerTimer.UserAnswered);
		}

		Scores scores = Add<Scores>("Scores");
		scores.ScoreVariable = "Level" + n;
		scores.thisPB = bar;
		scores.screenFade = Add<Image>("EndFade");
		// Each name is both the object's name and the Scores field it fills.
		foreach (string field in new[] { "Gold", "Silver", "Bronze", "FailText", "Text_NewLevel", "LevelIdentText", "RankText",
			"CurrentRank_Gold", "CurrentRank_Silver", "CurrentRank_Bronze", "CurrentRank_NoRank" })
			Set(scores, field, Add<MeshRenderer>(field).gameObject);
		// These five start at scale zero; LevelIdentText, RankText and the CurrentRank objects
		// keep scale one.
		foreach (GameObject hidden in new[] { scores.Gold, scores.Silver, scores.Bronze, scores.FailText, scores.Text_NewLevel })
			hidden.transform.localScale = new Vector3();
		foreach (string sound in new[] { "Audio_Gold", "Audio_Silver", "Audio_Bronze", "Audio_Fail", "Audio_LevelOver",
			"Audio_MenuButtonAppear", "Audio_FailedTheLevel", "EXP_Gold", "EXP_Silver", "EXP_Bronze" })
			Set(scores, sound, Prefab(sound));
		// The names are paired by index with screens: for level 4, Menu gets TitleScreen2, Replay
		// gets Level4 and FreePlay gets FreePlay4.
		string[] names = { "Menu", "Replay", "FreePlay" };
		string[] screens = { "TitleScreen2", "Level" + n, "FreePlay" + n };
		for (int i = 0; i < 3; i++)
		{
			ScreenLoad load = Add<ScreenLoad>(names[i]);
			load.LoadScreen = screens[i];
			load.ScreenFader = scores.screenFade;
			load.Audio_ButtonPress = press;
			load.transform.localScale = new Vector3();
			load.gameObject.AddComponent<Button>().onClick.AddListener(load.ButtonPressed);
		}
		// These lookups run before the MenuReturn object below, also named Menu, exists, so
		// GO_MenuButton is the ScreenLoad one.
		scores.GO_MenuButton = Host.Find("Menu");
		scores.GO_ReplayButton = Host.Find("Replay");
		scores.GO_FreePlayButton = Host.Find("FreePlay");

		// The menu button of the running level; the one above appears when the level ends.
		MenuReturn menu = Add<MenuReturn>("Menu");
		menu.LoadScreen = "TitleScreen2";
		// Unlike the end-of-level buttons, this one uses the manager's Screenfader and not
		// scores.screenFade.
		menu.ScreenFader = manager.Screenfader;
		menu.Audio_ButtonPress = press;
		menu.thisPB = bar;
		menu.gameObject.AddComponent<Button>().onClick.AddListener(menu.ButtonPressed);
	}

	static void FreePlay(int n)
	{
		List<GameObject> flags = Flags();
		FreePlayManager3 manager = Add<FreePlayManager3>("Manager");
		for (int i = 1; i <= 30; i++)
			Set(manager, "Flag" + i, flags[i - 1]);
		manager.FlagPos = Add<MeshRenderer>("FlagPos").gameObject;
		// FlagPos starts at scale zero.
		manager.FlagPos.transform.localScale = new Vector3();
		manager.EXP_FlagEntrance = Prefab("EXP_FlagEntrance");

		// For n = 2 these are FP_Acc_Level2_Correct and FP_Acc_Level2_Att; Accuracy and all four
		// choices get the same two strings.
		string correctKey = "FP_Acc_Level" + n + "_Correct", attemptsKey = "FP_Acc_Level" + n + "_Att";
		Accuracy accuracy = Add<Accuracy>("Accuracy");
		accuracy.thisImage = accuracy.gameObject.AddComponent<Image>();
		accuracy.AccText = Add<Text>("AccuracyText");
		accuracy.FP_Acc_LevelNameCorrect = correctKey;
		accuracy.FP_Acc_LevelNameAtt = attemptsKey;
		Image border1 = Add<Image>("AccuracyBorder1"), border2 = Add<Image>("AccuracyBorder2");

		FP_Options options = Add<FP_Options>("Options");
		// One success prefab and one fail prefab are shared by all four choices, as are the
		// accuracy image, the text and the two borders.
		GameObject success = Prefab("Audio_Success"), fail = Prefab("Audio_Fail");
		for (int k = 1; k <= 4; k++)
		{
			FreePlayButtonPress choice = Add<FreePlayButtonPress>("Choice" + k);
			choice.ButtonIdentifier = k;
			choice.tick = Add<Image>("Tick" + k, choice.gameObject);
			choice.cross = Add<Image>("Cross" + k, choice.gameObject);
			choice.Audio_Success = success;
			choice.Audio_Fail = fail;
			choice.FP_Acc_LevelNameCorrect = correctKey;
			choice.FP_Acc_LevelNameAtt = attemptsKey;
			choice.AccuracyFill = accuracy.thisImage;
			choice.AccText = accuracy.AccText;
			choice.AccTextBorder1 = border1;
			choice.AccTextBorder2 = border2;
			choice.gameObject.AddComponent<Button>().onClick.AddListener(choice.ButtonPressed);
			// Choice k gets three Text children, such as Chinese2, English2 and Phonetic2 for k =
			// 2, which are set into AnswerPos2_Chinese and so on.
			foreach (string label in new[] { "Chinese", "English", "Phonetic" })
				Set(manager, "AnswerPos" + k + "_" + label, Add<Text>(label + k, choice.gameObject));
			// These options fields get the GameObjects just made, found by name, whereas the
			// manager's AnswerPos fields hold the Text components.
			Set(options, "ChineseText" + k, Host.Find("Chinese" + k));
			Set(options, "PhoneticText" + k, Host.Find("Phonetic" + k));
			Text correct = Add<Text>("CorrectText" + k, choice.gameObject);
			correct.transform.localScale = new Vector3(0.3f, 0.45f, 1);
			Set(manager, "CorrectText" + k, correct.gameObject);
		}
		options.Silder_Chinese = Add<Slider>("ChineseSlider");
		// The slider's value is ignored; any change just calls ChinesePress.
		options.Silder_Chinese.onValueChanged.AddListener(value => options.ChinesePress());
		options.Slider_Phonetic = Add<Slider>("PhoneticSlider");
		options.Slider_Phonetic.onValueChanged.AddListener(value => options.PhoneticPress());

		ScreenLoad menu = Add<ScreenLoad>("Menu");
		menu.LoadScreen = "TitleScreen2";
		menu.ScreenFader = Add<Image>("Fader");
		menu.Audio_ButtonPress = Prefab("Audio_Press");
		menu.gameObject.AddComponent<Button>().onClick.AddListener(menu.ButtonPressed);
	}

	static void ProgressDemoScene()
	{
		// The ProgressDemo sits on the Camera object, with its three bars as children.
		ProgressDemo demo = Add<ProgressDemo>("Camera");
		demo.bg = new Texture("Background");
		ProgressBarController bar = Add<ProgressBarController>("Bar", demo.gameObject);
		ProgressBarController candle = Add<ProgressBarController>("Candle", demo.gameObject);
		// The candle's flame is a ParticleSystem on the candle's own object.
		candle.gameObject.AddComponent<CandleController>().flame = candle.gameObject.AddComponent<ParticleSystem>();
		ProgressBarController clock = Add<ProgressBarController>("Clock", demo.gameObject);
		// The clock's range is 0 to 100; ClockParticles gets the clock as its progressor.
		clock.maxValue = 100;
		clock.gameObject.AddComponent<ParticleSystem>();
		clock.gameObject.AddComponent<ClockParticles>().progressor = clock;
		// There is one OnGUI entry, for the plain bar: main texture BarFill in green and secondary
		// texture BarBack in grey.
		demo.onGuiBars = new[] { new ProgressDemo.ProgressOnGUIDemo {
			mainTex = new Texture("BarFill"), secondaryTex = new Texture("BarBack"),
			color1 = Color.green, color2 = Color.grey, progress = bar } };
	}
}
