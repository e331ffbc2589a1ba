/*
 * Helpers that start level 1 through the host and read, move and count scene objects by name, so
 * each test can state a fact about the world in one line. Parallel test runs are turned off
 * because all tests share one live scene and one GUI draw list.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Level 1 as the console host builds and plays it.
static class Arena
{
	public static void Begin()
	{
		Host.Begin();
		// The Jump press takes the game past the title screen, where the HUD does not exist yet.
		Host.Play("Jump");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) where T : Component { return (T)Find(name).GetComponent(typeof(T)); }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static float Heading(string name) { return Find(name).transform.eulerAngles.y; }
	public static void Put(string name, float x, float z) { Find(name).transform.position = new Vector3(x, 0, z); }

	public static int Count(string name)
	{
		int count = 0;
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.gameObject.name == name) count++;
		return count;
	}

	// The hint markers showing over the turrets of a team.
	public static int Markers(string team)
	{
		int count = 0;
		foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
			if (r.enabled && r.transform.parent.CompareTag(team)) count++;
		return count;
	}

	public static bool Drawn(string ending) { return GUI.draws.Exists(d => d.EndsWith(ending)); }
}
