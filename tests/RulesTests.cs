/*
 * Drives GameScript directly, without the GUI loop. NewGame seeds Random and calls initGame; then
 * each test sets a year's orders with updateStatusRoll, runs doSimulation and reads the results
 * through the getters and report text. The order strings are bushels to feed, acres to trade and
 * acres to sow, plus whether the trade sells; the figures fit one bushel per acre sown and 20
 * bushels per person fed. doSimulation is expected to give 0 while the game goes on, 7 when too
 * many starve and 999 after ten years.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// GameScript's rules, on the simulation alone.
public class RulesTests
{
	static GameScript NewGame(int seed) {
		// Discards the game's console output; the seed fixes prices, harvests and rats.
		Console.SetOut(new StringWriter());
		UnityEngine.Random.InitState(seed);
		// music is set, as Player.Main sets it.
		GameScript game = new GameScript { music = new AudioSource() };
		game.initGame();
		return game;
	}

	static int Price(GameScript game) {
		return GameTests.Figure(game.report(), @"trading at (\d+) bushels");
	}

	[Fact]
	public void OrdersAtTheirLimitsAreAccepted() {
		// every acre sold, and as many bought as the bushels pay for: carried out
		GameScript game = NewGame(0);
		game.updateStatusRoll("0", "1000", "0", true);
		game.doSimulation();
		Assert.Equal("0", game.getAcres());

		game = NewGame(0);
		// Integer division: at a price of 20 this buys 140 acres, 1140 in all.
		int acres = 2800 / Price(game);
		game.updateStatusRoll("0", acres.ToString(), "0", false);
		game.doSimulation();
		Assert.Equal((1000 + acres).ToString(), game.getAcres());

		// all the bushels fed, and every acre sown that the people can till
		game = NewGame(0);
		game.updateStatusRoll("2800", "0", "1000", false);
		Assert.Equal(0, game.doSimulation());
	}

	[Fact]
	public void AYearOfPurchaseFeedingAndSeed() {
		GameScript game = NewGame(0);
		int price = Price(game);
		game.updateStatusRoll("1600", "10", "500", false);
		// The orders come out of the store at once: at a price of 20, 2800 - 1600 - 200 - 500 =
		// 500.
		Assert.Equal((2800 - 1600 - 10 * price - 500).ToString(), game.getAvailableBushels());
		Assert.Equal("1010", game.getAvailableAcres());
		Assert.Equal(0, game.doSimulation());

		string report = game.report();
		int harvest = GameTests.Figure(report, @"harvested (\d+) bushels");
		int rats = GameTests.Figure(report, @"Rats destroyed (\d+)");
		int babies = GameTests.Figure(report, @"(\d+) came to your city");
		Assert.Equal("1010", game.getAcres());
		Assert.Equal((2800 - 10 * price - 1600 - 500 + harvest * 500 - rats).ToString(), game.getBushels());
		// 1600 bushels feed 80 of the 100 people at 20 each, so 20 starve.
		Assert.Equal("20", game.getStarved());
		Assert.Equal((100 - 20 + babies).ToString(), game.getPopulation());
	}

	[Fact]
	public void EmptyFieldsCountAsNothing() {
		GameScript game = NewGame(0);
		game.updateStatusRoll("100", "50", "10", false);
		// The second call replaces the first, and empty strings count as zero, so the store and
		// acres are whole again.
		game.updateStatusRoll("", "", "", false);
		Assert.Equal("2800", game.getAvailableBushels());
		Assert.Equal("1000", game.getAvailableAcres());
	}

	[Fact]
	public void MoreThanFortyFivePercentStarvedEndsTheGame() {
		GameScript game = NewGame(0);
		game.updateStatusRoll("1100", "0", "0", true);
		Assert.Equal(0, game.doSimulation());
		// 1100 / 20 feeds 55, so 45 starve, still within the limit; 1080 feeds 54, and 46 starving
		// ends the game.
		Assert.Equal("45", game.getStarved());

		game = NewGame(0);
		game.updateStatusRoll("1080", "0", "0", true);
		Assert.Equal(7, game.doSimulation());
		Assert.Equal("46", game.getStarved());
	}

	[Fact]
	public void TheEndReportSumsUpTenYears() {
		GameScript game = NewGame(3);
		int starved = 0;
		for (int year = 1; year <= 10; year++) {
			game.updateStatusRoll("2000", "50", "500", true);
			Assert.Equal(0, game.doSimulation());
			starved += int.Parse(game.getStarved());
		}
		// An eleventh call, after the tenth year, gives the ending instead of a new year.
		Assert.Equal(999, game.doSimulation());
		// Ten sales of 50 leave 500 acres; integer division, e.g. 500 / 80 = 6.
		int acresPerPerson = 500 / int.Parse(game.getPopulation());
		Assert.Contains("A total of " + starved + " people died.", game.getEndReport());
		Assert.Contains("ended with " + acresPerPerson + " acres per person.", game.getEndReport());
		Assert.True(acresPerPerson < 7);
		Assert.Contains("declared national dork", game.getEndReport());
	}
}
