/*
 * Each test types lines into Program.Run as a player would, captures everything printed through
 * Console.SetOut, and then checks either the printed messages or the state lines Show writes.
 * Engine.Boot clears the object list at the start of each run, so every call begins again from the
 * title scene. Helpers pick the state lines out of the output, read one object's position and yaw
 * with a regex, and count messages. Frame counts in the tests are converted to seconds at 0.02 s
 * per frame.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The engine's stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types lines into the start, as a player would, and reads what it prints.
public class JobTests
{
	/// <summary>
	/// Each name appears in the state only while that toy is active.
	/// </summary>
	static readonly string[] Toys = { "donut", "flamingo", "watermelon" };
	const string HitToys = "ball+donut ball+flamingo ball+watermelon";
	/// <summary>
	/// Three lines, and so three single frames, each carrying one contact of the ball with
	/// yellowGoal.
	/// </summary>
	const string Win = "ball+yellowGoal\nball+yellowGoal\nball+yellowGoal";

	static string Play(params string[] lines)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Run(new StringReader(string.Join("\n", lines)));
		return output.ToString();
	}

	/// <summary>
	/// The "a" line leaves the title. The blank line then releases the key, so a later "a" counts
	/// as a new key-down, since Input reports down only for keys that were not held in the frame
	/// before.
	/// </summary>
	static string Milpool(params string[] lines) => Play(new[] { "a", "" }.Concat(lines).ToArray());

	/// <summary>
	/// The position tuple puts '(' in every state line that Show prints.
	/// </summary>
	static string[] States(string output) => output.Split('\n').Where(l => l.Contains('(')).ToArray();

	// x, y, z and yaw of a listed object.
	static float[] At(string state, string name)
	{
		// The name must start the line or follow "| ", so it cannot match inside a longer name.
		// Groups 2 to 5 hold x, y, z and the rounded yaw.
		var m = Regex.Match(state, $"(^|\\| ){name} \\((\\S+), (\\S+), (\\S+)\\) (\\d+)");
		return Enumerable.Range(2, 4).Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>
	/// Fails unless exactly one toy is listed, and returns that toy's name.
	/// </summary>
	static string Toy(string state) => Assert.Single(Toys, t => state.Contains(t + " ("));

	/// <summary>
	/// The text is escaped, so characters such as '(' and '\n' match literally.
	/// </summary>
	static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

	[Fact]
	public void AnyKeyLeavesTheTitleAndEscapeQuits()
	{
		Assert.Contains("scene milpool", Play("a"));
		var output = Play("escape", "a");
		// The output ends with "quit", then the final state line, then an empty entry after the
		// last newline. The loop stops before it reads "a".
		Assert.EndsWith("quit", output.Split('\n')[^3]);
		Assert.DoesNotContain("scene milpool", output);
	}

	[Fact]
	public void StartUpSetsFullscreenAndHidesTheCursor()
	{
		var output = Play();
		Assert.Contains("screen 1280x800 fullscreen", output);
		Assert.Contains("cursor hidden", output);
	}

	[Fact]
	public void OneMusicPlayerLastsAcrossLoads() => Assert.Equal(1, Count(States(Milpool("escape"))[^1], "music ("));

	[Fact]
	public void PlayersMoveOnTheirOwnAxesAndSpin()
	{
		var states = States(Milpool("Horizontal=1 *10", "Vertical2=-1 *10"));
		// Ten frames at speed 5 move player1 5 × 0.02 × 10 = 1 unit, from x −3 to −2.
		Assert.Equal(new[] { -2f, 0, 0, 33 }, At(states[^2], "player1"));
		Assert.Equal(new[] { -2f, 0, 0, 63 }, At(states[^1], "player1"));
		Assert.Equal(new[] { 3f, 0, -1, 63 }, At(states[^1], "player2"));
	}

	[Fact]
	public void TheBallIsPushedAwayHarderFromAWallThanFromAToy()
	{
		// The contact frame plus 49 more make 50 frames, or 1 s, so reaching z 0.8 means a speed
		// of 0.8 away from the wall. With the toys, the ball ends 0.6 from the origin toward
		// negative z.
		Assert.Equal(new[] { 0f, 0, 0.8f }, At(States(Milpool("ball+wall", "*49"))[^1], "ball")[..3]);
		var ball = At(States(Milpool(HitToys, "*49"))[^1], "ball");
		Assert.True(ball[2] < 0);
		Assert.Equal(0.6, Math.Sqrt(ball[0] * ball[0] + ball[2] * ball[2]), 2);
	}

	[Fact]
	public void AGoalPutsTheBallBackAndTheThirdShowsTheWinner()
	{
		var output = Milpool("ball+wall *5", "ball+yellowGoal", "", "ball+yellowGoal", "ball+yellowGoal");
		var states = States(output);
		// This is the state after the blank frame that follows the first goal. The wall push from
		// the first line has been undone and the ball is back at the origin.
		Assert.Equal(new[] { 0f, 0, 0 }, At(states[^3], "ball")[..3]);
		// A ball in yellowGoal scores for pink. Each of the three goals prints pink's trigger and
		// then yellowScore's sound.
		Assert.Equal(3, Count(output, "pinkScore plusScore\nsound yellowScore\n"));
		Assert.Contains("sound pinkWins", output);
		Assert.Contains("pinkWins (", states[^1]);
		foreach (var hidden in new[] { "ball (", "player1 (", "UI (", "pinkScore (" })
			Assert.DoesNotContain(hidden, states[^1]);
	}

	[Fact]
	public void GoalsCountOnlyForTheSideThatScored()
	{
		// Two goals each side show no winner. The third pinkGoal contact gives yellow its third
		// goal.
		var states = States(Milpool("ball+pinkGoal", "ball+pinkGoal", "ball+yellowGoal", "ball+yellowGoal", "ball+pinkGoal"));
		Assert.DoesNotContain("Wins", states[^2]);
		Assert.Contains("yellowWins (", states[^1]);
	}

	[Fact]
	public void AKeyReloadsMilpoolOnceThePromptShows()
	{
		// 160 frames are 3.2 s after the win, and the prompt is then showing. The next test waits
		// only 140 frames, 2.8 s.
		var output = Milpool(Win, "*160", "a");
		Assert.Contains("playAgainText (", States(output)[^2]);
		Assert.Equal(2, Count(output, "scene milpool"));
		Assert.Contains("ball (", States(output)[^1]);
	}

	[Fact]
	public void AKeyBeforeThePromptDoesNothing()
	{
		var output = Milpool(Win, "*140", "a");
		Assert.Equal(1, Count(output, "scene milpool"));
		Assert.DoesNotContain("playAgainText", output);
	}

	[Fact]
	public void OneRandomToyStays() => Toy(States(Milpool())[^1]);

	[Fact]
	public void AToyPlaysItsSoundOnlyWhenTheBallHitsIt()
	{
		// Player contacts play nothing. Ball contacts with destroyed toys are skipped, because
		// Find returns only active objects.
		var output = Milpool("player1+donut player1+flamingo player1+watermelon", HitToys);
		Assert.Equal(1, Count(output, "sound "));
		Assert.Contains("sound " + Toy(States(output)[^1]), output);
	}

	[Fact]
	public void ToysTurnToFaceTheCamera()
	{
		var state = States(Milpool(""))[^1];
		var (toy, camera) = (At(state, Toy(state)), At(state, "camera"));
		// The expected yaw is atan2 of the x and z offsets to the camera, the same formula LookAt
		// uses. It is compared at zero decimals because Show rounds the yaw.
		double yaw = Math.Atan2(camera[0] - toy[0], camera[2] - toy[2]) * 180 / Math.PI;
		Assert.Equal((yaw + 360) % 360, toy[3], 0);
	}

	[Fact]
	public void EscapeInPlayReturnsToTheTitle() => Assert.Contains("title (", States(Milpool("escape"))[^1]);

	/// <summary>
	/// 3100 frames are 62 s.
	/// </summary>
	[Fact]
	public void SixtyIdleSecondsReturnToTheTitle() => Assert.Contains("title (", States(Milpool("*3100"))[^1]);

	/// <summary>
	/// Each stretch of 2000 frames is 40 s, which is under the 60 s idle limit.
	/// </summary>
	[Fact]
	public void AKeyRestartsTheIdleCount() => Assert.DoesNotContain("title (", States(Milpool("*2000", "a", "*2000"))[^1]);

	/// <summary>
	/// "q" stays held for all 200 frames, which is 4 s.
	/// </summary>
	[Fact]
	public void HoldingTheExitKeyThreeSecondsQuits() => Assert.Contains("\nquit\n", Milpool("q *200"));

	/// <summary>
	/// The blank line releases q, so no single hold lasts longer than 100 frames, or 2 s.
	/// </summary>
	[Fact]
	public void AShorterHoldDoesNotQuit() => Assert.DoesNotContain("quit", Milpool("q *100", "", "q *100"));
}
