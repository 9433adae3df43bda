/*
 * Drives the example's scenes through Program.Command and Engine.Frame, then checks objects, saved
 * preferences and printed output. Each test starts from a reset engine with the scenes registered
 * again, its own temporary preferences file (deleted by Dispose) and console output captured in a
 * StringWriter. The helpers build on each other: play loads a level and gives the first touch that
 * releases the ball, point waits until the ball enters the tap zone and taps, and die taps at once
 * and waits until the ball is dead.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each game job, played on the example's own scenes through the engine's frames.
/// </summary>
public class gameTests : IDisposable {
	/// <summary>
	/// Collects everything printed during the test and keeps growing until it is cleared, so an
	/// assertion on it sees all earlier output.
	/// </summary>
	StringWriter output = new StringWriter();

	public gameTests () {
		Engine.Reset();
		// A new file name per test keeps best scores saved by one test out of the next; GetInt
		// gives 0 for any key the file lacks.
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		gameScenes.Register();
		Console.SetOut(output);
	}

	public void Dispose () {
		File.Delete(PlayerPrefs.file);
	}

	/// <summary>
	/// First throws when no object has the name, and it also matches inactive objects, unlike
	/// Program's click.
	/// </summary>
	static GameObject find (string name) => Engine.objects.First(o => o.name == name);

	static void until (Func<bool> done) {
		for (int frame = 0; !done(); frame++) {
			// The check comes before each frame, so at most 500 frames of 0.02 s run (10 s of game
			// time) before the test fails instead of looping forever.
			Assert.True(frame < 500, "nothing happened in 10 s of game time");
			Engine.Frame();
		}
	}

	// Loads the level and releases its ball with a first touch, which is not a tap.
	static bolaScript play (string level) {
		Program.Command("load " + level);
		Program.Command("tap");
		// The tap only asks for a touch; this frame is the one in which Input.touchCount is 1, so
		// the ball is already released when play returns.
		Engine.Frame();
		return find("ball").GetComponent<bolaScript>();
	}

	// Taps as soon as the ball is in the zone, then waits for the paddle to count the point.
	static void point (bolaScript bola, int score) {
		until(() => bola.onTriggerTap);
		Program.Command("tap");
		// Waits for the exact count, so calls must go 1, 2, 3 in order; a skipped number makes
		// until fail after 500 frames.
		until(() => bola.score.scoreCheck == score);
	}

	static void die (bolaScript bola) {
		Program.Command("tap");
		until(() => bola.dead);
	}

	[Fact]
	public void theBallIsHeldForTwoSecondsOrUntilAFirstTouch () {
		Program.Command("load easy");
		var ball = find("ball");
		Program.Command("wait 1.9");
		// wait 1.9 runs Math.Round(1.9 / 0.02) = 95 frames and wait 0.2 runs 10 more, so the
		// release is checked on either side of the two-second mark.
		Assert.True(ball.rigidbody2D.isKinematic);
		Assert.True(find("guide").active);
		Assert.False(find("tapZone").GetComponent<tapScript>().enabled);
		Program.Command("wait 0.2");
		Assert.False(find("guide").active);
		Assert.True(find("gameOver").GetComponent<AudioSource>().isPlaying);
		Assert.True(ball.rigidbody2D.velocity.y < 0);

		var bola = play("easy");
		Assert.False(bola.rigidbody2D.isKinematic);
		Assert.False(find("guide").active);
		// The touch that releases the ball is not also a tap, so the latch stays false.
		Assert.False(bola.tapping.tap);
	}

	[Fact]
	public void aTapInTheZoneBouncesTheBallUpAndShowsThePaddle () {
		var bola = play("easy");
		until(() => bola.onTriggerTap);
		Program.Command("tap");
		until(() => bola.rigidbody2D.velocity.y > 0);
		Assert.Equal("bounce", bola.audio.clip.name);
		Assert.InRange(bola.randVelocity, 15, 19);
		// Gravity takes 9.81 × 0.02 ≈ 0.196 from the speed in each frame's physics step, so by the
		// time until sees the upward speed it may be up to 0.2 below randVelocity.
		Assert.InRange(bola.rigidbody2D.velocity.y, bola.randVelocity - 0.2f, bola.randVelocity);
		Assert.True(bola.bata.gameObject.active);
	}

	[Fact]
	public void thePaddleScoresAPointAndSendsTheBallDown () {
		var bola = play("easy");
		var paddle = bola.bata.gameObject;
		point(bola, 1);
		Assert.Equal("1", find("score").GetComponent<GUIText>().text);
		Assert.False(paddle.active);
		Assert.InRange(paddle.transform.position.y, 5, 8.5f);
		// The ball goes down at half the bounce speed, with the same 0.2 allowance for one frame
		// of gravity.
		Assert.InRange(bola.rigidbody2D.velocity.y, -bola.randVelocity / 2 - 0.2f, -bola.randVelocity / 2);
		Assert.Equal(1, PlayerPrefs.GetInt("highScoreEasy"));
		// Both other keys read 0, so only the played level's best was written.
		Assert.Equal(0, PlayerPrefs.GetInt("highScoreNormal") + PlayerPrefs.GetInt("highScoreHard"));
	}

	[Fact]
	public void aTapOutsideTheZoneOrADropThroughItKillsTheBall () {
		var bola = play("easy");
		die(bola);
		Assert.Equal("dead", bola.audio.clip.name);
		// Clears the latch by hand so that the next check shows that a dead tap zone sets it no
		// more.
		bola.tapping.tap = false;
		Program.Command("tap");
		Program.Command("wait 0.1");
		Assert.False(bola.tapping.tap);

		bola = play("easy");
		// Without any tap the released ball falls through the zone and dies below y -5.
		until(() => bola.dead);
		Assert.True(bola.transform.position.y <= -5);
		Assert.False(bola.tapping.tap);
	}

	[Fact]
	public void gameOverSlidesInTheScoreAndPanelAndTellsOfANewMilestone () {
		PlayerPrefs.SetInt("highScoreEasy", 9);
		var bola = play("easy");
		for (int score = 1; score <= 10; score++)
			point(bola, score);
		die(bola);
		Program.Command("wait 3");
		Assert.Equal(new Vector3(0.5f, 0.645f, 6), find("score").transform.position);
		Assert.Equal(80, find("score").GetComponent<GUIText>().fontSize);
		Assert.True(find("collectNews").active);
		Assert.Equal(new Vector3(0, 0, -3), find("gameOver").transform.position);

		bola = play("easy");
		for (int score = 1; score <= 20; score++)
			point(bola, score);
		die(bola);
		Program.Command("wait 3");
		Assert.False(find("collectNews").active);
	}

	[Fact]
	public void retryRestartsTheLevelAndBackGoesToTheMenu () {
		var bola = play("easy");
		point(bola, 1);
		point(bola, 2);
		die(bola);
		Program.Command("click retry");
		// wait 0.04 is Math.Round(0.04 / 0.02) = 2 frames.
		Program.Command("wait 0.04");
		Assert.Equal("easy", Application.loadedLevelName);
		Assert.Equal("0", find("score").GetComponent<GUIText>().text);
		// The new level's ball needs its own releasing touch before point can play.
		Program.Command("tap");
		bola = find("ball").GetComponent<bolaScript>();
		point(bola, 1);
		// The saved best stays 2 after a round that reaches only 1.
		Assert.Equal(2, PlayerPrefs.GetInt("highScoreEasy"));

		die(bola);
		Program.Command("click back");
		// A level load asked for during a frame is carried out at that frame's end, so one frame
		// is enough for the menu to be loaded.
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void playGamesSignsInAndGetsEachLevelsBestAndHighestTier () {
		Program.Command("load menu");
		Engine.Frame();
		Assert.Contains("achievement CgkIx9aiq6gJEAIQAQ progress 100", output.ToString());
		// A best raised in play reaches its tier at once.
		var bola = play("easy");
		for (int score = 1; score <= 10; score++)
			point(bola, score);
		Engine.Frame();
		Assert.Contains("achievement CgkIx9aiq6gJEAIQAg progress", output.ToString());
		output.GetStringBuilder().Clear();

		PlayerPrefs.SetInt("highScoreEasy", 30);
		PlayerPrefs.SetInt("highScoreNormal", 60);
		PlayerPrefs.SetInt("highScoreHard", 120);
		Program.Command("load menu");
		foreach (var level in new[] { "easy", "normal", "hard" }) {
			Program.Command("load " + level);
			Engine.Frame();
		}
		string said = output.ToString();
		Assert.Contains("You've successfully logged in", said);
		Assert.Contains("leaderboard CgkIx9aiq6gJEAIQBg score 30", said);
		Assert.Contains("achievement CgkIx9aiq6gJEAIQAw progress", said);
		Assert.DoesNotContain("achievement CgkIx9aiq6gJEAIQAg progress", said);
		Assert.DoesNotContain("achievement CgkIx9aiq6gJEAIQBA progress", said);
		Assert.Contains("leaderboard CgkIx9aiq6gJEAIQBw score 60", said);
		Assert.Contains("achievement CgkIx9aiq6gJEAIQDQ progress", said);
		Assert.DoesNotContain("achievement CgkIx9aiq6gJEAIQDA progress", said);
		Assert.Contains("leaderboard CgkIx9aiq6gJEAIQCA score 120", said);
		Assert.Contains("achievement CgkIx9aiq6gJEAIQFA progress", said);
	}

	[Fact]
	public void theMenuShowsATopBannerUntilItIsLeft () {
		Program.Command("load menu");
		Program.Command("wait 0.1");
		string said = output.ToString();
		Assert.Contains("HandleFailedToReceiveAd event received with message: no ad network", said);
		Assert.Single(said.Split(Environment.NewLine), line => line == "ad banner shown at the Top");
		Assert.DoesNotContain("ad banner destroyed", said);
		Program.Command("load easy");
		// Loading a level sends OnDestroy to every object not kept by DontDestroyOnLoad and
		// removes it, which is when the banner is destroyed.
		Assert.Contains("ad banner destroyed", output.ToString());
	}

	[Fact]
	public void theCameraKeepsTheGamesAspect () {
		Program.Command("load menu");
		// 800 / 1320 ≈ 0.606, compared exactly as a float.
		Assert.Equal(800f / 1320f, find("camera").GetComponent<Camera>().aspect);
	}

	[Fact]
	public void startAndExitGrowWhilePressedThenStartHidesThemAndExitQuits () {
		Program.Command("load menu");
		foreach (var name in new[] { "start", "exit" }) {
			var button = find(name);
			Engine.Send(button, "OnMouseDown");
			// No frame runs between the messages, so the growth and shrinking happen inside the
			// mouse handlers themselves.
			Assert.Equal(new Vector3(1.5f, 1.5f, 1), button.transform.localScale);
			Engine.Send(button, "OnMouseUp");
			Assert.Equal(new Vector3(1, 1, 1), button.transform.localScale);
		}
		Assert.True(find("start").GetComponent<startScript>().isClick);
		Assert.False(find("start").active || find("exit").active);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void theMenuOffersTheLevelsAfterStartAndItsButtonsAgainAfterBack () {
		var buttons = new[] { "start", "exit", "easy", "normal", "hard", "back" };
		// Lists the active buttons in creation order, which is why exit comes before start:
		// gameScenes.menu makes exit first.
		Func<string> shown = () => string.Join(" ", Engine.objects.Where(o => o.active && buttons.Contains(o.name)).Select(o => o.name));
		Program.Command("load menu");
		Assert.Equal("exit start", shown());
		foreach (var click in new[] { "start", "back", "start" }) {
			Program.Command("click " + click);
			Program.Command("wait 0.04");
			Assert.Equal(click == "back" ? "exit start" : "easy normal hard back", shown());
		}
		Program.Command("click normal");
		Engine.Frame();
		// In Register's order menu is 0, easy 1, normal 2 and hard 3, so normal's button loads
		// level 2.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("normal", Application.loadedLevelName);
	}
}
