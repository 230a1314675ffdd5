/*
 * Drives the game through Program's Build and Run and checks playsript's fields, sphereray's
 * counters, the end dialogs and the scene. The statics and the stub's scene outlive a single test,
 * so the constructor, which xUnit runs before each test, empties the scene, resets time and clears
 * every counter and flag first. Run lengths are seconds of game time, so each wait decides how
 * many fixed frames pass before an assertion.
 */
using UnityEngine;
using Xunit;

// One class: the tests share statics and the stand-in's scene, so they run in turn.
public class GameTests
{
	public GameTests()
	{
		PlayerLoop.Clear();
		sphereray.enemy1 = sphereray.enemy2 = sphereray.enemy3 = sphereray.countertank4 = 0;
		sphereray.chunksstop = TimeController.tankfire = false;
	}

	static GameDialogs Dialogs()
	{
		return GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();
	}

	[Fact]
	public void TapWithTankAheadFiresAndLevel4Completes()
	{
		playsript unit = Program.Build(4);
		// Two frames, or 1/16 of a second: the frame with the tap and one after it.
		Program.Run(2 * PlayerLoop.step, "enemy1");
		Assert.Equal(unit.dragonMouthPosition.transform.position, unit.clone.transform.position);
		Program.Run(1);
		Assert.True(unit.tank2fire.activeSelf);
		Assert.Equal(1, playsript.enemycounter);
		Program.Run(2);
		Assert.False(Dialogs().successPanel.activeSelf);
		Program.Run(0.5f);
		Assert.True(Dialogs().successPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Level8ShowsTheLiveCount()
	{
		playsript unit = Program.Build(8);
		Program.Run(1, "enemy1");
		Assert.Equal("1", unit.count.text);
	}

	[Fact]
	public void Tank4HitsStepItsCounterAndLevel5CompletesOnTheThird()
	{
		Program.Build(5);
		Program.Run(2, "tank4");
		Program.Run(2, "tank4");
		// Two hits on tank4, yet the counter stands at 4: sphereray alone adds only 1 per hit, and
		// only while the count is even.
		Assert.Equal(4, sphereray.countertank4);
		Program.Run(4);
		Assert.False(Dialogs().successPanel.activeSelf);
		Program.Run(2, "tank4");
		Program.Run(3);
		Assert.True(Dialogs().successPanel.activeSelf);
	}

	[Fact]
	public void WoodOnTheGroundFailsTheLevelAfterHalfASecond()
	{
		Program.Build(4);
		// 0.4 seconds round up to 13 frames, about 0.41 seconds; the next Run adds 7 more frames,
		// reaching 0.625.
		Program.Run(0.4f, "fall");
		Assert.False(Dialogs().failedPanel.activeSelf);
		Program.Run(0.2f);
		Assert.True(Dialogs().failedPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("ground")]
	[InlineData("extra")]
	public void NoShotAtGroundOrExtra(string tag)
	{
		playsript unit = Program.Build(8);
		Program.Run(2, tag);
		Assert.Null(unit.clone);
	}

	[Fact]
	public void NoSecondShotBeforeFirerate()
	{
		playsript unit = Program.Build(8);
		Program.Run(0.5f, "enemy1");
		GameObject first = unit.clone;
		Program.Run(0.4f, "enemy2");
		Assert.Same(first, unit.clone);
		Program.Run(0.2f);
		Assert.NotSame(first, unit.clone);
	}

	[Fact]
	public void ProjectileThatReachesNothingStopsAfter5sAndGoesASecondLater()
	{
		playsript unit = Program.Build(8);
		Program.Run(1.1f, "enemy1"); // an earlier shot's firetimeout is not to stop this
		Program.Run(2 * PlayerLoop.step, "enemy2");
		// Removed at the end of the next frame, which leaves nothing on the line of fire.
		Object.Destroy(GameObject.FindWithTag("enemy2"), 0);
		Program.Run(5.5f);
		Assert.Contains(unit.clone, PlayerLoop.scene);
		Program.Run(1);
		Assert.DoesNotContain(unit.clone, PlayerLoop.scene);
	}
}
