// A stand-in for Unity's player loop (UnityEngine): time, screen, input, level loading and coroutines.
// The host builds the levels and drives it a frame at a time through Player.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Player.pending = index; }
	}

	// What the host holds this frame: buttons, axes, whether the buttons went down now, and a click at a GUI point.
	public static class Input
	{
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool pressed;
		public static Vector3? click;

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return pressed && buttons.Contains(buttonName); }

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool anyKey { get { return buttons.Count > 0 || axes.Count > 0 || click != null; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Player
	{
		public static readonly List<Action> levels = new List<Action>();
		public static readonly List<string> log = new List<string>();
		internal static List<GameObject> scene = new List<GameObject>();
		internal static int pending = -1;
		static List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		// Destroys the scene, builds the level with its builder, then Awakes every object of it.
		public static void Load(int level)
		{
			pending = -1;
			foreach (GameObject go in scene.ToArray())
				Object.Destroy(go);
			routines.Clear();
			levels[level]();
			Broadcast("Awake");
			log.Add("Loaded level " + level);
		}

		// One frame of 0.02 s x timeScale.
		public static void Frame()
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				Physics.Step();
			}
			Broadcast("Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.until)
					try { Step(r); } catch (Exception e) { Log(e); }
			Broadcast("LateUpdate");
			GUI.draws.Clear();
			Broadcast("OnGUI");
			if (pending >= 0) Load(pending);
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in scene.ToArray())
				if (go && go.active) Tell(go, message, null);
		}

		internal static void Tell(GameObject go, string message, object value)
		{
			try { go.Receive(message, value); } catch (Exception e) { Log(e); }
		}

		static void Log(Exception e) { log.Add(e.GetType().Name + ": " + e.Message); }

		internal static void Delivered(bool received, string methodName, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver) log.Add("SendMessage " + methodName + " has no receiver!");
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Step(r);
		}

		// Runs to the next yield: WaitForSeconds resumes in scaled time, anything else on the next frame.
		static void Step(Routine r)
		{
			if (!r.owner || !r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = frame;
		}
	}
}
