using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh with the example's scenes and drives it as a player would.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Scenes.Register();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static GameObject Child(GameObject parent, string name) { return parent.transform.FindChild(name).gameObject; }

	protected static string Text(GameObject go) { return go.GetComponent<GUIText>().text; }

	protected static GameObject Tile(int level) { return Child(Child(Find(level.ToString("D2")), "frame"), "tile"); }

	// Opens channel 01 and enters an unlocked level through its tile, so the level music exists,
	// then lets the level spawn its blocks.
	protected static void EnterLevel(int level)
	{
		PlayerPrefs.SetInt("chan01lvl" + level.ToString("D2"), 0);
		Host.Load("chan01");
		Host.Step(0.05f);
		Host.Tap(Tile(level));
		Host.Step(0.05f);
		Host.Tap(Tile(level));
		Host.Run(1.1f);
		Host.Step(0.05f);
	}
}
