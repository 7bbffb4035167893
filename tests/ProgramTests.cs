// Runs the built example and checks what it prints for the events it is given.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ProgramTests
{
	/// <summary>
	/// Group 1 captures the lane x, one of the five x values Program gives the lanes, with y 0 and
	/// z 30.
	/// </summary>
	private const string Enemy = @"enemy at \((-4|-2|0|2|4), 0, 30\), speed ";

	/// <summary>
	/// An optional platform name is passed as the program's first argument; any nonzero exit code
	/// fails the test.
	/// </summary>
	private static string Run(string events, string platform = "")
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Program.dll") + "\" " + platform) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using(Process program = Process.Start(start))
		{
			program.StandardInput.Write(events);
			// Closing input ends the program's ReadLine loop; without it the program would wait
			// forever.
			program.StandardInput.Close();
			// Reading all output before WaitForExit keeps a full output pipe from blocking the
			// child.
			string output = program.StandardOutput.ReadToEnd();
			program.WaitForExit();
			Assert.Equal(0, program.ExitCode);
			return output;
		}
	}

	[Fact]
	public void SpawnPlacesAnEnemyOnALaneUntilThePoolRunsOut()
	{
		// lines[0] is the "posted" line and lines[1] the enemy line; the last element is empty
		// after the final newline, so Length - 2 is the last status line, which shows 5 enemies
		// after 7 spawns.
		string[] lines = Run(string.Concat(Enumerable.Repeat("OnSpawnEnemy\n", 7))).Split('\n');
		Assert.Matches("^" + Enemy + "10, touch False, hp 5, bullets 6$", lines[1]);
		Assert.EndsWith(", 1 enemies", lines[2]);
		Assert.EndsWith(", 5 enemies", lines[lines.Length - 2]);
	}

	[Fact]
	public void SpawnMultiplePlacesTwoEnemiesOnDifferentLanesAndOneWhenOnlyOneIsFree()
	{
		string output  = Run("OnSpawnMultipleEnemies\nOnSpawnMultipleEnemies\nOnSpawnMultipleEnemies\n");
		// Element 1 of the split is the text between the first and second "posted", so these are
		// the lanes printed after the first event.
		string[] lanes = Regex.Matches(output.Split("posted")[1], Enemy).Select(m => m.Groups[1].Value).ToArray();
		Assert.Equal(2, lanes.Distinct().Count());
		Assert.EndsWith(", 5 enemies\n", output);
	}

	[Fact]
	public void SpeedUpAndTouchReachTheNextEnemy()
	{
		Assert.Matches(Enemy + @"12\.5, touch True", Run("OnSpeedUp 2.5\nOnTouchedScreenAccel true\nOnSpawnEnemy\n"));
	}

	[Fact]
	public void HowToPlayLoadsGamePlayOnTheFirstClick()
	{
		// Find gives null for Nothing, so only the onClick delegate sees this click.
		Assert.Equal("level GamePlay, fade in False, wheels 0 0, 0 enemies\n", Run("click Nothing\n"));
	}

	[Fact]
	public void GameOverOnDesktopPlaysAgainOrReturnsToMenu()
	{
		string output = Run("OnSpawnEnemy\nclick PlayAgain\nclick ReturnToMenu\n");
		Assert.Contains("posted OnPressedPlayAgain\nlevel GamePlay, fade in False, wheels 0 0, 0 enemies\nposted OnPressedReturnToMenu\n", output);
	}

	[Fact]
	public void GameOverOnAndroidWithNoAdPostsVideoShown()
	{
		string output = Run("OnSpawnEnemy\nclick PlayAgain\n", "Android");
		Assert.Matches("posted OnVideoShown\n" + Enemy + @".*\n.*, 1 enemies\n$", output);
		Assert.DoesNotContain("OnPressedPlayAgain", output);
	}

	[Fact]
	public void WheelsSpeedUpAndSlowDown()
	{
		// After the first event both buildings show 40; after the second, 10.
		Assert.Contains("wheels 40 40, 0 enemies\nlevel , fade in True, wheels 10 10,", Run("IncreaseWheelVelocity\nDecreaseWheelVelocity\n"));
	}
}
