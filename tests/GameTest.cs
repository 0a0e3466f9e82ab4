using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a fresh host: nothing saved, the example's scenes registered, a seeded random.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.register();
		Random.InitState(1);
	}

	protected static void load(string scene)
	{
		Host.LoadScene(scene);
		Host.Step();
	}
}
