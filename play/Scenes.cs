using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The scenes and car prefabs as plain object trees: only the objects, components and links that the
/// scripts use, with blank placeholders for art and sound.
/// </summary>
public static partial class Play {
	/// <summary>Pointer down and up of the pad buttons.</summary>
	static Dictionary<GameObject, (Action down, Action up)> pads = new Dictionary<GameObject, (Action, Action)>();

	static void Register() {
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Load"] = Load;
		Engine.scenes["Garage"] = Garage;
		Engine.scenes["GameType"] = GameType;
		Engine.scenes["Game"] = Game;
		foreach (string[] row in MyApplication.instance.gameManager.CarCharacter) { Car(row[0]); }
	}

	static GameObject Go(string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive(active);
		return go;
	}
	static T Add<T>(string name, GameObject parent = null) where T : Component, new() {
		return Go(name, parent).AddComponent<T>();
	}
	static Text Label(string name, GameObject parent) { return Add<Text>(name, parent); }
	static Slider Bar(string name, GameObject parent, float min, float max) {
		Slider s = Add<Slider>(name, parent);
		s.minValue = min;
		s.maxValue = max;
		return s;
	}
	static Button Btn(string name, GameObject parent, Action click) {
		GameObject go = Go(name, parent);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		b.onClick = click;
		return b;
	}
	static void Pad(string name, GameObject parent, Action down, Action up) { pads[Btn(name, parent, null).gameObject] = (down, up); }
	static MySound Sound(string name, GameObject parent, bool loop = false) {
		GameObject go = Go(name, parent);
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { length = 1 };
		source.loop = loop;
		return go.AddComponent<MySound>();
	}
	static Transform Sounds(string name, GameObject parent) {
		GameObject go = Go(name, parent);
		for (int i = 1; i <= 3; i++) { Sound(name + i, go); }
		return go.transform;
	}

	static void Menu() {
		Menu menu = Add<Menu>("Menu");
		Btn("Play", menu.gameObject, menu.PlayGame);
		Btn("Review", menu.gameObject, menu.ReviewApp);
		Btn("More games", menu.gameObject, menu.MoreGames);
		GameObject music = Go("Background music");
		music.AddComponent<AudioSource>().clip = new AudioClip { length = 60 };
		music.AddComponent<MyMusic>();
	}

	static void Load() {
		Load load = Add<Load>("Load");
		load.sliderLoadingProgress = Bar("Progress", load.gameObject, 0, 100);
		load.textProgressLoad = Label("ProgressText", load.gameObject);
	}

	static void Garage() {
		Garage garage = Add<Garage>("Garage");
		SoundController sounds = Add<SoundController>("SoundController");
		sounds.SND_Click = Sound("Click", sounds.gameObject);
		sounds.SNDs_Crash = Sounds("Crash", sounds.gameObject);
		sounds.SNDs_Hit = Sounds("Hit", sounds.gameObject);
		sounds.SND_Coins = Sounds("Coins", sounds.gameObject);
		Func<string, GameObject, Action, Button> button = (name, parent, click) => Btn(name, parent, () => { sounds.SNDClickDown(); click(); });
		GameObject gui = Go("GUI", garage.gameObject);
		gui.AddComponent<HideGui>();
		garage.Sliders = new[] { Bar("Top speed", gui, 0, 160), Bar("Acceleration", gui, 0, 2), Bar("Handling", gui, 0, 25) };
		garage.BtnUpgrades = new Button[3];
		for (int i = 1; i <= 3; i++) {
			int slot = i;
			garage.BtnUpgrades[i - 1] = button("Upgrade" + i, gui, () => garage.BtnUpgradeBuy(slot));
			Label("TextBtnCost", garage.BtnUpgrades[i - 1].gameObject);
		}
		garage.TextPlayerCoin = Label("Coins", gui);
		button("Next car", gui, garage.CarAdd);
		button("Previous car", gui, garage.CarDec);
		garage.CarColor = new Image[MyApplication.instance.gameManager.CarColor.Length];
		for (int i = 0; i < garage.CarColor.Length; i++) {
			int color = i;
			garage.CarColor[i] = button("Colour" + (i + 1), gui, () => garage.SetCarColor(color)).image;
		}
		garage.PanelPlay = Go("PanelPlay", gui);
		garage.PlayBtn = button("Play", garage.PanelPlay, garage.BtnNext);
		garage.PanelBuy = Go("PanelBuy", gui);
		garage.TextCostItem = Label("Price", garage.PanelBuy);
		button("Buy", garage.PanelBuy, garage.BtnNext);
		button("Back", gui, garage.BtnBack);
		garage.PanelVideoAds = Go("PanelVideoAds", garage.gameObject, false);
		button("Watch", garage.PanelVideoAds, garage.BtnVideoAds);
		button("Close", garage.PanelVideoAds, garage.BtnVideoAdsClose);
	}

	static void GameType() {
		GameType type = Add<GameType>("GameType");
		type.sliderDifficulty = Bar("Difficulty", type.gameObject, 1, 5);
		type.textRecord1 = Label("Record1", type.gameObject);
		type.textRecord2 = Label("Record2", type.gameObject);
		for (int i = 1; i <= 3; i++) {
			int mode = i;
			Btn("Mode " + i, type.gameObject, () => type.BtnNext(mode));
		}
		Btn("Back", type.gameObject, type.BtnBack);
	}

	static void Game() {
		RoadGenerator road = Add<RoadGenerator>("Road");
		EnemyCarController traffic = Add<EnemyCarController>("Traffic");
		traffic.EnemyCar = new List<AiCarController>();
		road.CarCtrl = traffic;
		road.Roads = new List<Transform>();
		for (int i = 0; i < 3; i++) {
			RoadPart part = Add<RoadPart>("RoadPart" + i, road.gameObject);
			part.transform.position = new Vector3(0, 0, 100 * i - 100);
			BoxCollider box = part.gameObject.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(30, 10, 100);
			part.Trees = Scenery("Trees", part.gameObject, -13, 23.5f);
			part.Stones = Scenery("Stones", part.gameObject, -15, 15);
			road.Roads.Add(part.transform);
		}

		GameObject cam = Go("Camera");
		cam.transform.position = new Vector3(2.35f, 5, -10);
		cam.AddComponent<MoveCam>().moveObj = cam;
		Joystick joy = cam.AddComponent<Joystick>();
		LoadSelectCar select = cam.AddComponent<LoadSelectCar>();
		select.CarCtrl = traffic;
		Game game = Add<Game>("Game");
		game.VACA = cam.AddComponent<VignetteAndChromaticAberration>();
		game.CCC = cam.AddComponent<ColorCorrectionCurves>();
		game.MB = cam.AddComponent<MotionBlur>();

		Controls controls = Add<Controls>("Controls");
		GameObject hud = controls.gameObject;
		controls.Joy = joy;
		controls.textSpeed = Label("Speed", hud);
		controls.textDist = Label("Distance", hud);
		controls.textScore = Label("Score", Go("ScorePanel", hud));
		controls.sliderCombo = Bar("Combo", hud, 0, 5);
		controls.textComboCount = Label("ComboCount", controls.sliderCombo.gameObject);
		controls.SNDCrash = Sound("Crash", hud);
		controls.SNDEngine = Sound("Engine", hud, true);
		controls.SNDPassed = new[] { Sound("Passed1", hud), Sound("Passed2", hud) };
		Btn("Pause", hud, game.ShowPanelPause);
		controls.Contrl = new GameObject[4];
		string[][] layouts = { new[] { "Gas", "Brake", "Left", "Right" }, new[] { "Brake", "Left", "Right" }, new[] { "Gas", "Brake" }, new[] { "Brake" } };
		for (int i = 0; i < 4; i++) {
			controls.Contrl[i] = Go("Pad" + i, hud);
			foreach (string name in layouts[i]) {
				int side = name == "Left" ? -1 : 1;
				if (name == "Gas" || name == "Brake") { Pad(name, controls.Contrl[i], () => joy.DragAccSet(name == "Gas" ? 1 : -1), () => joy.DragAccSet(0)); }
				else { Pad(name, controls.Contrl[i], () => joy.DragSideAccSet(side), () => joy.DragSideAccSet(0)); }
			}
		}
		GameObject start = Go("StartText", hud, false);
		start.AddComponent<Text>();
		start.AddComponent<StartText>();
		select.StartText = controls.StartText = start;

		GameObject pause = Go("PausePanel", null, false);
		game.panelPause = pause;
		Setting setting = pause.AddComponent<Setting>();
		Sprite on = new Sprite { name = "on" }, off = new Sprite { name = "off" };
		setting.btnSound = Btn("Sound", pause, setting.btnSoundClick);
		setting.btnMusic = Btn("Music", pause, setting.btnMusicClick);
		setting.sound_on_sprite = setting.music_on_sprite = on;
		setting.sound_off_sprite = setting.music_off_sprite = off;
		PanelSettings settings = Add<PanelSettings>("Settings", pause);
		settings.mainGameScript = game;
		settings.on_sprite = on;
		settings.off_sprite = off;
		settings.BtnVACA = Btn("Vignette", settings.gameObject, settings.VACAClick);
		settings.BtnCCC = Btn("Colour curves", settings.gameObject, settings.CCCClick);
		settings.BtnMB = Btn("Motion blur", settings.gameObject, settings.MBClick);
		settings.BtnQuality = Btn("Quality", settings.gameObject, settings.QClick);
		settings.BtnACC = Btn("Tilt", settings.gameObject, settings.MyAccelerationClick);
		settings.BtnAutoGaz = Btn("Auto gas", settings.gameObject, settings.BtnAutoGazClick);
		Btn("Resume", pause, () => { pause.SetActive(false); controls.ResetControll(); });
		Btn("Menu", pause, setting.BackToMainMenu);

		GameObject finish = Go("FinishPanel", null, false);
		MyFinish panel = controls.PanelFinish = finish.AddComponent<MyFinish>();
		panel.textScore = Label("Final score", finish);
		panel.textDist = Label("Final distance", finish);
		panel.textRecord = Label("Record", finish);
		Btn("Menu", finish, setting.BackToMainMenu);
	}
	static Transform Scenery(string name, GameObject part, float left, float right) {
		GameObject group = Go(name, part);
		foreach (float x in new[] { left, right }) {
			GameObject item = Go(name + "Item", group);
			item.transform.localPosition = new Vector3(x, 0, -50);
			Go("Model", item);
		}
		return group.transform;
	}

	/// <summary>
	/// A car prefab: the root's trigger is the close-pass zone, reaching a car in the next lane; the
	/// Body's solid box is the car.
	/// </summary>
	static void Car(string name) {
		GameObject car = Go(name);
		car.tag = "Car";
		car.transform.position = new Vector3(2.35f, 0, 0);
		car.AddComponent<Rigidbody>();
		BoxCollider zone = car.AddComponent<BoxCollider>();
		zone.isTrigger = true;
		zone.size = new Vector3(8, 2, 6);
		GameObject body = Go("Body", car);
		Material paint = new Material();
		paint.SetColor("_CarColor", new Color(1, 1, 1));
		body.AddComponent<MeshRenderer>().material = paint;
		body.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4.5f);
		Go("Light_left", body);
		Go("Light_right", body);
		Go("Light_stop", body);
		Engine.AddPrefab("Prefab/" + name, car);
	}
}
