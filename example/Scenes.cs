// The scenes that Unity would load from its scene files, built in code under the names that
// Application.LoadLevel uses. Art is a blank placeholder: a mesh is a renderer with an empty
// material, a clip or a texture only has a name. Prefabs are kept under an inactive "Prefabs".
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The parent is set while the new object still sits at the origin, and localPosition is
	/// assigned afterwards, so x, y and z are always relative to the parent. SetActive comes last,
	/// so an inactive object can sit under an active one.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// wiredTo is only the text that `press` can match; onClick is the delegate that is actually
	/// called.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, string wiredTo, Action onClick, bool active = true)
	{
		GameObject g = Obj(name, parent, active: active);
		Button button = g.AddComponent<Button>();
		button.wiredTo = wiredTo;
		button.onClick = onClick;
		return g;
	}

	static GameObject Label(string name, GameObject parent, string text)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<Text>().text = text;
		return g;
	}

	/// <summary>
	/// Gives one named asset per string, in the order given, with nothing else set.
	/// </summary>
	static T[] Named<T>(params string[] names) where T : UnityEngine.Object, new()
	{
		return Array.ConvertAll(names, n => new T { name = n });
	}

	/// <summary>
	/// The "MainCamera" tag is what Camera.main looks for, so this camera is the one that `show`
	/// casts its centre ray from.
	/// </summary>
	static GameObject MainCamera(string name, GameObject parent, float y, float fov)
	{
		GameObject g = Obj(name, parent, 0, y, 0);
		g.tag = "MainCamera";
		g.AddComponent<Camera>().fieldOfView = fov;
		return g;
	}

	/// <summary>
	/// The collider is centred on x, y, z. Ground, for example, is 400 by 1 by 200 at z 40, so it
	/// spans z -60 to 140 and its top is at y 0.
	/// </summary>
	static GameObject Box(string name, float x, float y, float z, Vector3 size)
	{
		GameObject g = Obj(name, null, x, y, z);
		g.tag = "Build";
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	/// <summary>
	/// The child is named after its parent, so Enemy gets "EnemyBody" and BoyFat gets "BoyFatBody",
	/// and it carries the "Boy" tag and the collider.
	/// </summary>
	static GameObject Body(GameObject parent, float y, float radius)
	{
		GameObject body = Obj(parent.name + "Body", parent, 0, y, 0);
		body.tag = "Boy";
		body.AddComponent<CapsuleCollider>().radius = radius;
		return body;
	}

	public static void Menu()
	{
		MainCamera("Main Camera", null, 0, 60).AddComponent<ResolutionMenu>();
		GameObject canvas = Obj("Canvas");
		// Only StagePanel starts shown; the other four panels are inactive until a handler turns
		// them on.
		GameObject stage = Obj("StagePanel", canvas);
		GameObject about = Obj("AboutPanel", canvas, active: false);
		GameObject levels = Obj("LevelPanel", canvas, active: false);
		GameObject guns = Obj("GunPanel", canvas, active: false);
		GameObject loading = Obj("LoadingPanel", canvas, active: false);

		// The MainMenu script shares its object with the AudioSource.
		GameObject music = Obj("MainMenu", canvas);
		music.AddComponent<AudioSource>();
		MainMenu menu = music.AddComponent<MainMenu>();
		menu.LoadingPanel = loading;
		menu.stagePanel = stage;
		menu.gunPanel = guns;
		menu.aboutPanel = about;
		menu.levelpanel = levels;
		Btn("Play", stage, "MainMenu.playGame", menu.playGame);
		Btn("Levels", stage, "MainMenu.LevelPanelOpen", menu.LevelPanelOpen);
		Btn("About", stage, "MainMenu.goToAbout", menu.goToAbout);
		Btn("Quit", stage, "MainMenu.quitGame", menu.quitGame);
		Btn("AboutBack", about, "MainMenu.BackAboutButton", menu.BackAboutButton);

		LevelSelection selection = levels.AddComponent<LevelSelection>();
		// Four entries, filled in by the loop below in level order.
		selection.LevelNumber = new GameObject[4];
		for (int i = 1; i <= 4; i++)
		{
			// Each lambda captures its own copy. With i captured directly, every icon would call
			// levelSelection(5), the value i holds once the loop ends.
			int level = i;
			// The wiredTo text carries the level number, so `press` can tell the four icons apart
			// without using their names.
			GameObject icon = Btn("Level" + i, levels, "LevelSelection.levelSelection " + i, () => selection.levelSelection(level));
			icon.AddComponent<Image>().color = new Color(1, 1, 1, 0.4f);
			// A Lock image sits on every icon, under the faded 0.4-alpha icon image.
			Obj("Lock", icon).AddComponent<Image>();
			selection.LevelNumber[i - 1] = icon;
		}
		selection.LoadingPanel = loading;
		selection.levelpanel = levels;
		selection.GunPanel = guns;
		selection.startPanel = stage;
		Btn("LevelBack", levels, "LevelSelection.levelBackButton", selection.levelBackButton);

		ChangeGun gun = Obj("Carousel", guns).AddComponent<ChangeGun>();
		gun.LoadingPanel = loading;
		gun.StagePanel = stage;
		gun.gunPanel = guns;
		gun.LevelPanel = levels;
		// Labels start with the first gun's figures, spelled as they stand.
		gun.GunName = Label("GunName", guns, "Snipper").GetComponent<Text>();
		gun.GunPower = Label("GunPower", guns, "80").GetComponent<Text>();
		gun.GunMaxZoom = Label("GunMaxZoom", guns, "X4").GetComponent<Text>();
		gun.GunStability = Label("GunStability", guns, "1%").GetComponent<Text>();
		gun.GunCapacity = Label("GunCapacity", guns, "10").GetComponent<Text>();
		gun.GunInfraraed = Label("GunInfrared", guns, "5 Sec").GetComponent<Text>();
		gun.nextB = Btn("Next", guns, "ChangeGun.nextButton", gun.nextButton);
		// Previous starts hidden, so it cannot be pressed until something activates it.
		gun.prevB = Btn("Previous", guns, "ChangeGun.previoudButton", gun.previoudButton, false);
		gun.playwithButton = Btn("PlayWith", guns, "ChangeGun.selectedGun", gun.selectedGun);
		gun.LockGunImage = Obj("LockGun", guns, active: false);
		gun.LockGunImage.AddComponent<Image>();
		Btn("GunBack", guns, "ChangeGun.BackButton", gun.BackButton);
	}

	public static void GamePlay()
	{
		// The templates below have active flags of their own and are held back only by this
		// parent. Instantiate copies one to the root with its own flag, so the copy is active at
		// once.
		GameObject prefabs = Obj("Prefabs", active: false);
		GameObject enemy = Obj("Enemy", prefabs);
		enemy.AddComponent<Animation>();
		// Two materials, so each copy's renderer gets two fresh materials from Renderer.Clone.
		Obj("cr_1", enemy).AddComponent<SkinnedMeshRenderer>().materials = Named<Material>("skin", "clothes");
		Body(enemy, 2, 1);
		// The models come in the same order as the first four clip names given to SoundOfGun.
		GameObject[] gunModels = Array.ConvertAll(new[] { "Sniper", "Pistol", "Ak47", "M4A1" }, n => Obj(n, prefabs));
		foreach (GameObject g in gunModels)
			g.AddComponent<Animation>();
		GameObject[] effects = Array.ConvertAll(new[] { "HitEffect1", "HitEffect2", "HitEffect3" }, n => Obj(n, prefabs));
		foreach (GameObject g in effects)
			g.AddComponent<DestroyParticle>();
		GameObject bullet = Obj("Bullet", prefabs);
		bullet.AddComponent<BulletMove>();
		// Because the sphere is a trigger, overlap with any collider brings OnTriggerEnter rather
		// than OnCollisionEnter.
		SphereCollider tip = bullet.AddComponent<SphereCollider>();
		tip.radius = 0.1f;
		tip.isTrigger = true;

		// The camera is at y 2.5, the same height as Player.
		GameObject cam = MainCamera("Main Camera", null, 2.5f, 66.8f);
		cam.AddComponent<SecondCameraMove>();
		// The cursor rides one unit in front of the camera and turns with it.
		GameObject cursor = Obj("cursor", cam, 0, 0, 1);
		cursor.AddComponent<MeshRenderer>();
		// The muzzle sits exactly at the camera's position, as a child that moves with it.
		GameObject muzzle = Obj("BulletStartingPoint", cam);

		// Ground and buildings catch every ray the camera can turn to but the highest, which go
		// to the sky.
		Box("Ground", 0, -0.5f, 40, new Vector3(400, 1, 200));
		for (int i = 0; i < 3; i++)
			Box("Building" + (i + 1), -80 + 80 * i, 10, 60, new Vector3(80, 30, 10));

		GameObject canvas = Obj("Canvas");
		GameObject firstPanel = Obj("FirstPanel", canvas);
		GameObject secondPanel = Obj("SecondPanel", canvas, active: false);
		// ZoomScript sits on the canvas and holds the camera and the cursor.
		ZoomScript zoom = canvas.AddComponent<ZoomScript>();
		zoom.maincamera = cam;
		zoom.cursor = cursor;
		Btn("Zoom", firstPanel, "ZoomScript.zoomCamera", zoom.zoomCamera);
		// The Slider object holds both a Button and a Slider; `slide` depends on that pairing to
		// set the value and then call changeValue.
		zoom.sliderZoom = Btn("Slider", secondPanel, "ZoomScript.changeValue", zoom.changeValue);
		zoom.sliderZoom.AddComponent<Slider>();
		Btn("Unzoom", secondPanel, "ZoomScript.defaltCamera", zoom.defaltCamera);

		GameObject player = Obj("Player", null, 0, 2.5f, 0);
		player.AddComponent<AudioSource>();
		Shoot shoot = player.AddComponent<Shoot>();
		shoot.NumberOfGun = gunModels;
		shoot.SoundOfGun = Named<AudioClip>("sniper_shot", "pistol_shot", "ak47_shot", "m4a1_shot", "reload");
		shoot.hitBulletParticle = effects;
		shoot.mainCamera = cam;
		shoot.BulletStartingPoint = muzzle;
		shoot.cursor = cursor;
		shoot.bulletM = bullet;
		shoot.FP = firstPanel;
		shoot.SP = secondPanel;
		// Labels are handed over as whole objects, not as their Text components.
		shoot.bulletNumberText = Label("Rounds", canvas, "");
		shoot.zombiNumberText = Label("Kills", canvas, "0");
		shoot.firebutton = Btn("Fire", canvas, "Shoot.DeadEnemy", shoot.DeadEnemy);
		Btn("GameOver", canvas, "Shoot.gameOver", shoot.gameOver);

		GameObject destination = Obj("Destination");
		destination.AddComponent<AudioSource>();
		EnemyPosition spawner = destination.AddComponent<EnemyPosition>();
		// Level 1 gets 5 pairs from z 20 in steps of 5 (z 20 to 40), level 2 gets 12 pairs from z
		// 18 in steps of 2 (to z 40), and level 3 gets 20 pairs from z 16 in steps of 1.5 (to z
		// 44.5).
		spawner.level1EnemyPosition = Points(destination, "L1_", 5, 20, 5);
		spawner.level2EnemyPosition = Points(destination, "L2_", 12, 18, 2);
		spawner.level3EnemyPosition = Points(destination, "L3_", 20, 16, 1.5f);
		// Two rows of ten: z 45 from x -18 to 18, and z 25 from x -16.5 to 19.5, both in steps of
		// 4.
		spawner.level4EnemyPosition = new GameObject[20];
		for (int i = 0; i < 10; i++)
		{
			spawner.level4EnemyPosition[i] = Obj("L4_" + i, destination, -18 + 4 * i, 0, 45);
			spawner.level4EnemyPosition[10 + i] = Obj("L4_" + (10 + i), destination, -16.5f + 4 * i, 0, 25);
		}
		spawner.Enemy = enemy;
		// Boys starts as an empty root with no components.
		spawner.enemyParent = Obj("Boys");
		spawner.LevelText = Label("LevelText", canvas, "");
		spawner.timerBox = Obj("TimerBox", canvas, active: false);
		spawner.timerText = Label("Timer", spawner.timerBox, "");
		spawner.Redlining = Obj("RedLine", canvas, active: false);
		spawner.enemyTexture = Named<Texture>("zombie_green", "zombie_grey");
		Obj("EndPoint", null, 0, 0, 5);

		Setting setting = Obj("Setting").AddComponent<Setting>();
		setting.soundButton = Btn("SoundOff", canvas, "Setting.soundOffSetting", setting.soundOffSetting);
		setting.noSoundButton = Btn("SoundOn", canvas, "Setting.soundOnSetting", setting.soundOnSetting);
		setting.destinationPanel = destination;
		setting.playerGun = player;
		Btn("Settings", canvas, "Setting.openSetting", setting.openSetting);
		// Reload, Menu and PlayAgain all start hidden. Menu runs Shoot.ReloadGame, while PlayAgain
		// runs the same handler as Reload.
		setting.reload = Btn("Reload", canvas, "Setting.reloadButton", setting.reloadButton, false);
		setting.menu = Btn("Menu", canvas, "Shoot.ReloadGame", shoot.ReloadGame, false);
		setting.playagain = Btn("PlayAgain", canvas, "Setting.reloadButton", setting.reloadButton, false);
		setting.loadingPanel = Obj("LoadingPanel", canvas, active: false);

		GameObject fps = Obj("FPS");
		fps.AddComponent<FPScalculator>().fpsdis = fps.AddComponent<GUIText>();
		Scoperwsolution scope = Obj("ScopeResolution").AddComponent<Scoperwsolution>();
		// ScopeCamera is untagged, so Camera.main never returns it.
		scope.uisecondpanel = Obj("ScopeCamera").AddComponent<Camera>();
		scope.secondcamera = cam.GetComponent<Camera>();
	}

	// Pairs of a start and an end point on either side of the camera's line of sight.
	static GameObject[] Points(GameObject parent, string prefix, int pairs, float z, float step)
	{
		// Each pair is one row. For i = 0, side is -12, so point 0 sits at x -12 and point 1 at x
		// 12, both at z. For i = 1 the sides swap, one step further out, so even indices alternate
		// sides.
		GameObject[] points = new GameObject[pairs * 2];
		for (int i = 0; i < pairs; i++)
		{
			float side = i % 2 == 0 ? -12 : 12;
			points[2 * i] = Obj(prefix + (2 * i), parent, side, 0, z + step * i);
			points[2 * i + 1] = Obj(prefix + (2 * i + 1), parent, -side, 0, z + step * i);
		}
		return points;
	}

	public static void Gameover()
	{
		GameObject canvas = Obj("Canvas");
		canvas.AddComponent<AudioSource>();
		GameOverScript result = canvas.AddComponent<GameOverScript>();
		result.missionText = Label("Mission", canvas, "");
		result.nextButton = Btn("Next", canvas, "GameOverScript.nextLevelButton", result.nextLevelButton);
		// The Next button also gets its own Text, reading "Next".
		result.nextButton.AddComponent<Text>().text = "Next";
		result.playAgainButton = Btn("PlayAgain", canvas, "GameOverScript.PlayAgainButton", result.PlayAgainButton);
		result.quitButton = Btn("Quit", canvas, "GameOverScript.QuitButton", result.QuitButton);
		result.menuButton = Btn("Menu", canvas, "GameOverScript.MenuButton", result.MenuButton);
		result.purchaseButton = Btn("Purchase", canvas, "GameOverScript.purchaseCoinAndTime", result.purchaseCoinAndTime);
		// The three buttons inside the box can't be pressed until it is shown, because `press`
		// finds only active objects.
		result.inappPurchaseBox = Obj("PurchaseBox", canvas, active: false);

		OpenDemo store = Obj("IAB").AddComponent<OpenDemo>();
		store.inappbox = result.inappPurchaseBox;
		store.PA = result.playAgainButton;
		store.NL = result.nextButton;
		store.QU = result.quitButton;
		store.ME = result.menuButton;
		store.IAB = result.purchaseButton;
		Btn("BuyCoinAndTime", result.inappPurchaseBox, "OpenDemo.purchaseCoinAndTime", store.purchaseCoinAndTime);
		Btn("BuyTime", result.inappPurchaseBox, "OpenDemo.purchaseTime", store.purchaseTime);
		Btn("Back", result.inappPurchaseBox, "GameOverScript.backAppPurchase", result.backAppPurchase);

		Obj("Ads").AddComponent<AddGameScript>();
	}

	public static void Prototype()
	{
		GameObject prefabs = Obj("Prefabs", active: false);
		GameObject bullet = Obj("Bullet", prefabs);
		bullet.AddComponent<BulletMoveOld>();
		bullet.AddComponent<SphereCollider>().radius = 0.1f;

		// Player stands at z -10, behind the grid of destinations.
		GameObject player = Obj("Player", null, 0, 0, -10);
		player.AddComponent<FPSInputController>();
		// As a child with local y 1.8, the camera starts at world (0, 1.8, -10).
		GameObject cam = MainCamera("Main Camera", player, 1.8f, 60);
		GameObject point = Obj("bulletPoint", cam, 0.3f, -0.3f, 1);
		// The front point tips down, so A's bullets come down on the plane ahead.
		point.transform.localEulerAngles = new Vector3(10, 0, 0);

		GameObject shooter = Obj("Shooter");
		ShootBullet click = shooter.AddComponent<ShootBullet>();
		click.BulletPrefab = bullet;
		click.ScopeCamera = Obj("ScopeCamera");
		click.ScopeCamera.AddComponent<Camera>();
		click.Maincamera = cam;
		// FirstPanel starts hidden and SecondPanel shown, the opposite of GamePlay's pair.
		click.FirstPanel = Obj("FirstPanel", active: false);
		click.SecondPanel = Obj("SecondPanel");
		click.bloodtexture = Named<Texture>("blood_fat", "blood_red", "blood_yellow");
		BulletShootNew gun = shooter.AddComponent<BulletShootNew>();
		gun.maincamera = cam;
		gun.FrontObject = point.transform;
		gun.bullet = bullet;
		gun.bulletspeed = 20;

		GameObject destination = Obj("Destination");
		for (int i = 0; i < 26; i++)
			Obj((i + 1).ToString(), destination, -10 + 4 * (i % 6), 0, 5 + 5 * (i / 6));
		string[] boys = { "BoyFat", "BoyRed", "BoyYellow" };
		for (int i = 0; i < 3; i++)
		{
			// The three boys stand at x -6, 0 and 6 and at z 10, 15 and 20.
			GameObject boy = Obj(boys[i], null, -6 + 6 * i, 0, 10 + 5 * i);
			boy.AddComponent<NavMeshAgent>().speed = 3;
			boy.AddComponent<BoyMovment>();
			boy.AddComponent<Animation>();
			Body(boy, 1.2f, 1).AddComponent<MeshRenderer>();
		}
		// Where BulletMoveOld's bullets come to rest.
		GameObject plane = Obj("Plane");
		// The box is centred on the origin, so it spans y -1 to 1.
		plane.AddComponent<BoxCollider>().size = new Vector3(100, 2, 100);

		Obj("Levels").AddComponent<GameLevels>();
		GameObject bulletCamera = Obj("BulletCamera");
		bulletCamera.AddComponent<Camera>();
		bulletCamera.AddComponent<CameraBullet>();
	}
}
