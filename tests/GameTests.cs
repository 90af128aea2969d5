/*
 * Plays the whole game through Player.Main with scripted console input and checks the printed
 * screens. Play feeds the typed lines in as standard input, captures everything written, and cuts
 * the output at each prompt, so a test reads the screen that followed a given line. A line that is
 * a number clicks that control, other text clicks the control with exactly that label, and a line
 * read by a keyboard prompt takes no screen slot. Random is seeded where prices or harvests would
 * otherwise vary, and parallel runs are off because the console, GUI and HOTween state are static.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, played through the start as a player would.
public class GameTests
{
	// Runs the game with the lines a player types; returns what it printed before each prompt, then after the last.
	internal static string[] Play(params string[] lines) {
		StringWriter output = new StringWriter();
		// The trailing newline lets the last line be read; after it ReadLine returns null and Main
		// returns, which ends the run.
		Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
		Console.SetOut(output);
		Player.Main();
		// The lookbehind splits only at a prompt that starts a line, so "keyboard> " stays inside
		// its screen. Element k is the output after the k-th prompted line. When input runs out,
		// the final element is the empty text after the last prompt, so screens[^2] is what the
		// last line produced; a run that quits has no such element.
		return Regex.Split(output.ToString(), "(?<=\n)> ");
	}

	internal static int Figure(string text, string pattern) {
		// Takes the first capture group; with no match it parses an empty string and throws, so a
		// missing figure fails the test.
		return int.Parse(Regex.Match(text, pattern).Groups[1].Value);
	}

	const string Title = "Ruler of Egypt\nGodfather of Economy Simulation.\n[1] Play\n[2] Rules\n[3] Exit\n";

	[Fact]
	public void StartPlaysTheMusicAndShowsOnlyTheTitle() {
		// No lines still gives one empty line, which clicks nothing; element 0 is everything
		// printed before the first prompt.
		string title = Play()[0];
		Assert.StartsWith("(sound: music, looping)\n------\n" + Title, title);
		// One separator means only the title window had its centre on screen.
		Assert.Single(Regex.Matches(title, "------"));
	}

	[Fact]
	public void RulesAndBack() {
		string[] screens = Play("Rules", "Back");
		Assert.Contains("Ramses II", screens[1]);
		Assert.Contains(Title, screens[2]);
	}

	[Fact]
	public void ExitAsksThenStaysOrQuits() {
		// "Whatever..." quits, so Main returns before reading "unread", which stays in standard
		// input.
		string[] screens = Play("Exit", "Ok. I Stay!", "Exit", "Whatever...", "unread");
		Assert.Contains("Do you really want to quit?", screens[1]);
		Assert.Contains(Title, screens[2]);
		// The output before the first prompt plus one element for each of the four lines read;
		// quitting leaves no empty trailing element.
		Assert.Equal(5, screens.Length);
		Assert.Equal("unread", Console.In.ReadLine());
	}

	[Fact]
	public void PlayShowsTheReportOfYearOneWithStatusAndTrade() {
		string game = Play("Play")[1];
		Assert.StartsWith("(video ad)\n", game);
		Assert.Contains("In year 1 under your divine command", game);
		Assert.Contains("Bushels in store: \n2800\nAvailable acres: \n1000\nCurrent Population: \n100\n", game);
		// The trade controls start with sell ticked and an unlabelled field showing 0.
		Assert.Contains("[4] [x] sell\n[5] [ ] buy\n[6] \n0\n", game);
	}

	[Fact]
	public void TradeTogglesExcludeEachOtherAndTheKeyboardKeepsDigits() {
		// After the first "6" the keyboard reads "5a0" without a prompt, so screens[4] holds both
		// that keyboard and the screen after it. The second "6", with an empty keyboard line,
		// gives screens[5].
		string[] screens = Play("Play", "buy", "sell", "6", "5a0", "6", "");
		Assert.Contains("[4] [ ] sell\n[5] [x] buy\n", screens[2]);
		Assert.Contains("[4] [x] sell\n[5] [ ] buy\n", screens[3]);
		Assert.Contains("keyboard> ", screens[4]);
		Assert.Contains("[6] \n50\n", screens[4]);
		Assert.Contains("[6] \n0\n", screens[5]);
	}

	[Fact]
	public void StatusRollShowsWhatIsLeftAfterTheOrders() {
		string[] screens = Play("Play", "buy", "6", "100", "7", "2000");
		int price = Figure(screens[1], @"trading at (\d+) bushels");
		// Buying 100 acres and feeding 2000 leaves 800 - 100 * price, e.g. -1200 at a price of 20.
		// The figure is expected in the redPlaintext style, which the GUI stub wraps in ANSI red
		// codes.
		Assert.Contains("Bushels in store: \n\u001b[31m" + (800 - 100 * price) + "\u001b[0m\n"
			+ "Available acres: \n1100\nCurrent Population: \n100\n", screens[4]);
	}

	[Fact]
	public void ReportTogglesHideAndShowStatusAndTrade() {
		string[] screens = Play("Play", "Show Status Roll", "Show Trade Roll", "Show Status Roll", "Show Trade Roll");
		// screens[2] follows hiding the status roll, screens[3] follows also hiding trade, and
		// screens[5] follows showing both again.
		Assert.Contains("[1] [ ] Show Status Roll", screens[2]);
		Assert.DoesNotContain("Current Population", screens[2]);
		Assert.Contains("How many acres", screens[2]);
		Assert.DoesNotContain("How many acres", screens[3]);
		Assert.Contains("Current Population", screens[5]);
		Assert.Contains("How many acres", screens[5]);
	}

	[Fact]
	public void AYearPassesWithTheOrders() {
		// A fixed seed makes the price, harvest and rats the same on each run.
		UnityEngine.Random.InitState(1);
		// Sells 100 acres, since sell starts ticked, then feeds 2000 and sows 500; "Nice" closes
		// the new-year window.
		string[] screens = Play("Play", "6", "100", "7", "2000", "8", "500", "Decided & Pronounced", "Nice");
		Assert.Contains("Happy new year!\nOh godlike Pharao!\nThis is year 2 in the reign of 10 years.", screens[5]);
		string report = screens[6];
		Assert.Contains("In year 2 under your divine command", report);
		Assert.Contains("The city now own 900 acres.", report);
		// E.g. price 20, harvest 3, rats 200: 2800 + 2000 - 2000 - 500 + 1500 - 200 = 3600.
		int store = 2800 + 100 * Figure(screens[1], @"trading at (\d+) bushels") - 2000 - 500
			+ Figure(report, @"harvested (\d+) bushels") * 500 - Figure(report, @"Rats destroyed (\d+)");
		Assert.Contains("You now have " + store + " bushels in store.", report);
		// The three order fields are expected back at 0 in the new year.
		Assert.Contains("[6] \n0\n", report);
		Assert.Contains("[7] \n0\n", report);
		Assert.Contains("[8] \n0\n", report);
	}

	[Theory]
	[InlineData("only has 1000 acres!\nYou can't sell", "That makes sense", "6", "1001")]
	[InlineData("Not enough to buy the acres", "Hmmm...", "buy", "6", "1000")]
	[InlineData("Not enough to feed the people", "Dammit!", "7", "3000")]
	[InlineData("Not enough to till the acres", "What the f...!", "8", "3000")]
	[InlineData("acres\nto plant seed on", "Doh!", "6", "500", "8", "600")]
	[InlineData("only have 100 people", "Why...?", "buy", "6", "50", "8", "1010")]
	public void RefusedOrdersShowTheirErrorAndChangeNothing(string error, string button, params string[] orders) {
		// The error window follows "Decided & Pronounced", and its button returns to the unchanged
		// year-1 report. Orders that purchase tick "buy" first.
		string[] screens = Play(new[] { "Play" }.Concat(orders).Concat(new[] { "Decided & Pronounced", button }).ToArray());
		string refused = screens[^3], game = screens[^2];
		Assert.Contains("Error", refused);
		Assert.Contains(error, refused);
		Assert.Contains("[1] " + button, refused);
		Assert.Contains("In year 1 under your divine command", game);
		Assert.Contains("The city now own 1000 acres.", game);
		Assert.Contains("You now have 2800 bushels in store.", game);
	}

	[Fact]
	public void StarvingEveryoneEndsTheGameAndOffersAnother() {
		// Nothing is fed, so all 100 starve in year 1; "Yes" starts over at the year-1 figures,
		// and "No" goes back to the title.
		string[] screens = Play("Play", "Decided & Pronounced", "No good deed...", "Yes",
			"Decided & Pronounced", "No good deed...", "No");
		Assert.Contains("(video ad)", screens[2]);
		Assert.Contains("Game Over\nOh Pharao!\nYou starved 100 people in one year!", screens[2]);
		Assert.Contains("Another Game?", screens[3]);
		Assert.Contains("(video ad)", screens[4]);
		Assert.Contains("In year 1 under your divine command", screens[4]);
		Assert.Contains("You now have 2800 bushels in store.", screens[4]);
		Assert.Contains(Title, screens[7]);
	}

	[Fact]
	public void TenYearsEndInJudgment() {
		UnityEngine.Random.InitState(3);
		// Each year sells 50 acres, feeds 2000 and sows 500; with seed 3 the game is expected to
		// last all ten years.
		string[] year = { "6", "50", "7", "2000", "8", "500", "Decided & Pronounced", "Nice" };
		string[] screens = Play(new[] { "Play" }.Concat(Enumerable.Repeat(year, 10).SelectMany(lines => lines))
			.Concat(new[] { "Decided & Pronounced", "Please take note" }).ToArray());
		// After the tenth year "Decided & Pronounced" brings the judgment, and "Please take note"
		// returns to the title.
		string judgment = screens[^3];
		Assert.Contains("(video ad)", judgment);
		Assert.Contains("Judgment Day\nOh godlike Pharao!\n\nIn your 10 year reign", judgment);
		Assert.Contains("So long for now.", judgment);
		Assert.Contains(Title, screens[^2]);
	}
}
