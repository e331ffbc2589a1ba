// The console host: it does Unity's part for the game and no more. It builds level 0 (the title) and
// level 1 (the arena) in code, as their scenes would hold them, runs frames from typed lines and prints
// what the GUI draws, each level load and each error that the stand-in logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The GUI draw lines last printed, joined by newlines. Print compares against it, so a screen
	/// that has not changed between frames is not printed again.
	/// </summary>
	static string shown = "";
	/// <summary>
	/// How many Player.log entries are already printed, so that across all calls to Print each
	/// entry is printed once.
	/// </summary>
	static int logged;

	public static void Main()
	{
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null)
			Play(line);
	}

	/// <summary>
	/// A builder's place in Player.levels is its level number, so Title must be added first (level
	/// 0) and Arena second (level 1). Clearing first keeps a second call to Begin from adding them
	/// twice.
	/// </summary>
	public static void Begin()
	{
		Player.levels.Clear();
		Player.levels.Add(Title);
		Player.levels.Add(Arena);
		LayerMask.names[8] = "Red Hints";
		LayerMask.names[9] = "Blue Hints";
		// No frame has run yet, so GUI.draws is empty and this Print writes only "Loaded level 0".
		Player.Load(0);
		Print();
	}

	// "[N] token..." runs N frames holding the tokens: Name a button, Name=v an axis, click=X,Y a click
	// on the first frame. "show" lists the objects of the scene.
	public static void Play(string line)
	{
		// Empty entries are dropped, so "3  Fire" gives the tokens "3" and "Fire".
		List<string> tokens = new List<string>(line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		// "show" anywhere on the line lists the scene, runs no frame and ignores the other tokens.
		if (tokens.Contains("show"))
		{
			// Only components of active objects are found, so the inactive prefabs are not listed.
			// An example line is "Blue Turret 1 at (-20.0, 0.0, -20.0) heading 90".
			foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at {1} heading {2:F0}{3}", t.gameObject.name, t.position, t.eulerAngles.y, t.parent ? " in " + t.parent.gameObject.name : ""));
			return;
		}
		int frames;
		// A leading count is taken off the tokens: "5 Fire" runs five frames holding Fire. With no
		// count one frame runs, and "0" or a negative count runs none.
		if (tokens.Count > 0 && int.TryParse(tokens[0], out frames)) tokens.RemoveAt(0);
		else frames = 1;
		for (int i = 0; i < frames; i++)
		{
			// Input is rebuilt each frame from the same tokens, so buttons and axes stay held for
			// every frame. Pressed and the click hold only on the first frame, so one line gives
			// one button-down and one click.
			Input.buttons.Clear();
			Input.axes.Clear();
			Input.pressed = i == 0;
			Input.click = null;
			foreach (string token in tokens)
			{
				// "click=400,300" splits into three parts and is a click, and "Horizontal=-1"
				// splits into two and is an axis. A bare name is a button, and other shapes are
				// ignored, as are clicks after the first frame.
				string[] parts = token.Split('=', ',');
				if (parts[0] == "click" && i == 0) Input.click = new Vector3(Number(parts[1]), Number(parts[2]), 0);
				else if (parts.Length == 2) Input.axes[parts[0]] = Number(parts[1]);
				else if (parts.Length == 1) Input.buttons.Add(token);
			}
			Player.Frame();
			Print();
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Print()
	{
		for (; logged < Player.log.Count; logged++)
			Console.WriteLine(Player.log[logged]);
		string draws = string.Join("\n", GUI.draws);
		// Printed only when the draw list differs from the last one printed. A list that has just
		// emptied prints "(nothing drawn)" once.
		if (draws != shown) Console.WriteLine(draws == "" ? "(nothing drawn)" : draws);
		shown = draws;
	}

	static void Title()
	{
		new GameObject("Title").AddComponent<Start>();
	}

	/// <summary>
	/// Prefabs are inactive, so frames skip them and only the clones the game makes take part. The
	/// missile prefab is shared by every launcher.
	/// </summary>
	static void Arena()
	{
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<HUD>().creditsTexture = Blank("Credits");
		hud.AddComponent<Score>();
		hud.AddComponent<RedTeamStatus>();
		hud.AddComponent<BlueTeamStatus>();
		hud.AddComponent<AudioSource>().volume = 0.5f;

		Missile missile = Prefab("Missile").AddComponent<Missile>();
		missile.homingRate = 720;
		missile.explosion = Prefab("Explosion");
		Rigidbody body = missile.gameObject.AddComponent<Rigidbody>();
		body.mass = 0.1f;
		body.drag = 5;
		missile.gameObject.AddComponent<Collider>().radius = 0.25f;
		GameObject marker = Prefab("Hint Marker");
		marker.AddComponent<Renderer>();

		// The blue camera takes the left half of the screen (x from 0, width 0.5) and the red
		// camera the right half. The robots start at x -10 and 10.
		Follow("Blue Team Camera", 0, Robot("Blue Robot", "Blue Team", -10, missile));
		Follow("Red Team Camera", 0.5f, Robot("Red Robot", "Red Team", 10, missile));
		// Each pass places two batteries and one turret per team. With i = 0 there is Battery 1 at
		// (-3, -8), Battery 2 at (3, -8), Blue Turret 1 at (-20, -20) heading 90 (facing +x) and
		// Red Turret 1 at (20, -20) heading 270 (facing -x). With i = 4, Batteries 9 and 10 sit at
		// z 8 and the turrets at z 20.
		for (int i = 0; i < 5; i++)
		{
			Battery(2 * i + 1, -3, 4 * i - 8);
			Battery(2 * i + 2, 3, 4 * i - 8);
			Turret("Blue", i + 1, -20, 10 * i - 20, 90, missile, marker);
			Turret("Red", i + 1, 20, 10 * i - 20, 270, missile, marker);
		}

		// The tower stands at (0, 0, 40) with heading 180, so its forward is -z, toward the
		// batteries and turrets that span z -20 to 20.
		GameObject tower = Place(new GameObject("Laser Tower"), 0, 40, 180);
		tower.AddComponent<EnemyTracking>();
		LaserCannon cannon = tower.AddComponent<LaserCannon>();
		cannon.launchPosition = new Vector3(0, 0.5f, 0);
		cannon.charge = Prefab("Charge");
		cannon.laser = Prefab("Laser").AddComponent<Laser>();
		cannon.laser.gameObject.AddComponent<LineRenderer>();
	}

	static Transform Robot(string name, string team, float x, Missile missile)
	{
		GameObject robot = Place(new GameObject(name), x, 0, 0);
		// The robot's tag is the team name, the same string that the team's turrets and drop-off
		// zones carry.
		robot.tag = team;
		robot.AddComponent<CharacterController>().radius = 1;
		robot.AddComponent<PlayerMovement>();
		robot.AddComponent<Carrier>();
		robot.AddComponent<ViewHint>();
		Launcher(robot, missile);
		return robot.transform;
	}

	static void Follow(string name, float left, Transform robot)
	{
		GameObject view = new GameObject(name);
		view.AddComponent<Camera>().rect = new Rect(left, 0, 0.5f, 1);
		view.AddComponent<CameraMovement>().target = robot;
	}

	/// <summary>
	/// The trigger is on the child Grip, and the stub physics sends its messages to Grip, where
	/// CollideHelper is. Grip's collider uses the battery's Rigidbody, which is found by walking up
	/// the parents.
	/// </summary>
	static void Battery(int number, float x, float z)
	{
		GameObject battery = Place(new GameObject("Battery " + number), x, z, 0);
		battery.AddComponent<Pickup>();
		battery.AddComponent<Rigidbody>().drag = 4;
		GameObject grip = Child("Grip", battery.transform);
		grip.AddComponent<CollideHelper>();
		Collider area = grip.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = 1.5f;
	}

	static void Turret(string team, int number, float x, float z, float heading, Missile missile, GameObject marker)
	{
		GameObject turret = Place(new GameObject(team + " Turret " + number), x, z, heading);
		turret.tag = team + " Team";
		turret.AddComponent<EnemyTracking>();
		Launcher(turret, missile);
		turret.AddComponent<Animation>();
		turret.AddComponent<ActivateAnimation>();
		turret.AddComponent<TurretHint>();
		Hint hint = turret.AddComponent<Hint>();
		hint.hint = marker;
		hint.offset = new Vector3(0, 3, 0);
		turret.AddComponent<OffscreenHint>().hintTexture = Blank("Hint");
		// The Dropoff zone is a grandchild (Base, then Dropoff) at the turret's own position. It
		// copies the turret's "Blue Team" or "Red Team" tag and has a trigger radius of 2.
		GameObject zone = Child("Dropoff", Child("Base", turret.transform).transform);
		zone.tag = turret.tag;
		zone.AddComponent<Dropoff>();
		Collider area = zone.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = 2;
	}

	static void Launcher(GameObject owner, Missile missile)
	{
		MissileLauncher launcher = owner.AddComponent<MissileLauncher>();
		// Launchers start switched off. A launchPosition of (0, 0, 2) is two units ahead on the
		// owner's local z.
		launcher.isOn = false;
		launcher.missile = missile;
		launcher.launchPosition = new Vector3(0, 0, 2);
	}

	/// <summary>
	/// Objects stand at y 0 and turn only about y: heading 0 faces +z and heading 90 faces +x.
	/// </summary>
	static GameObject Place(GameObject go, float x, float z, float heading)
	{
		go.transform.position = new Vector3(x, 0, z);
		go.transform.rotation = Quaternion.Euler(0, heading, 0);
		return go;
	}

	/// <summary>
	/// Setting parent keeps the world pose, so a new child at the world origin would get an offset.
	/// Resetting the local pose afterwards puts the child exactly on its parent.
	/// </summary>
	static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		return child;
	}

	/// <summary>
	/// Inactive objects get no frame messages and are not found by FindObjectsOfType. The stub's
	/// Instantiate makes its clones active.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}

	/// <summary>
	/// Only the name is used, because the GUI stub prints a texture by its name.
	/// </summary>
	static Texture Blank(string name)
	{
		Texture texture = new Texture();
		texture.name = name;
		return texture;
	}
}
