using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time, so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules that the jobs rest on, through the game's own scripts on the engine stand-in.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ColliderBoxesThatOnlyTouchDoNotCollide()
	{
		ColliderControl floor = null;
		Engine.RegisterScene("Floor", () =>
		{
			floor = new GameObject("Floor").AddComponent<ColliderControl>();
			floor.transform.position = new Vector3(0f, -0.5f, 0f);
			floor.ColliderSize = new Vector3(10f, 1f, 10f);
		});
		Engine.LoadScene("Floor");
		Engine.Step(0.02f, new KeyCode[0]);

		Assert.False(floor.IsWithinBounds(-1f, 1f, 1f, -1f, 2f, 0f));
		Assert.True(floor.IsWithinBounds(-1f, 1f, 1f, -1f, 2f, -0.01f));
	}
}
