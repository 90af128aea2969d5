using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Runs the game with the lines a player types; returns all it printed.
	static string Play(params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
		Console.SetOut(output);
		Player.Main();
		return output.ToString();
	}

	[Fact]
	public void PlayShowsTheReportOfYearOne() {
		string[] screens = Play("Play").Split("> ");
		Assert.Contains("Ruler of Egypt", screens[0]);
		Assert.Contains("[1] Play\n[2] Rules\n[3] Exit\n", screens[0]);
		Assert.Contains("(video ad)", screens[1]);
		Assert.Contains("In year 1 under your divine command", screens[1]);
	}
}
