using System;
using UnityEngine;
using Xunit;

/// <summary>The rules of the saved data that the score and settings jobs rest on.</summary>
public class GameDataTests
{
	static GlobalDataBehaviour.GameData NewData()
	{
		EngineHost.Reset();
		return new GlobalDataBehaviour.GameData();
	}

	/// <summary>
	/// Gives the points, a comma, then DateTime.ToBinary written as a decimal long.
	/// </summary>
	static string Entry(long points, DateTime date) { return points + "," + date.ToBinary(); }

	[Fact]
	public void SortScoresOrdersTheTableAscending()
	{
		var data = NewData();
		data.score_data = new[] { "300,<none>", "10,<none>", "500,<none>", "20,<none>", "40,<none>", "30,<none>", "100,<none>", "90,<none>", "60,<none>", "70,<none>" };
		data.SortScores();
		// The table is ascending, with the lowest score at index 0 and the highest at index 9.
		Assert.Equal(new long[] { 10, 20, 30, 40, 60, 70, 90, 100, 300, 500 }, Array.ConvertAll(data.score_data, data.GetScorePoints));
	}

	[Fact]
	public void AddNewScoreEntersAboveTheLowestDropsItAndReturnsTheSlot()
	{
		var data = NewData();
		// The asserts imply a fresh table of 50, 100, … 500. A score equal to or below the lowest
		// returns -1, 75 replaces 50 at slot 0, and 900 pushes out 75 and lands at slot 9.
		Assert.Equal(-1, data.AddNewScore("50,1"));
		Assert.Equal(-1, data.AddNewScore("3,1"));
		Assert.Equal(0, data.AddNewScore("75,1"));
		Assert.Equal(9, data.AddNewScore("900,2"));
		Assert.Equal(new long[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 900 }, Array.ConvertAll(data.score_data, data.GetScorePoints));
		// 275 drops 100, the rest shift down one, and 275 lands at index 3, between 250 and 300.
		Assert.Equal(3, data.AddNewScore("275,3"));
		Assert.Equal("275,3", data.score_data[3]);
		Assert.Equal(new long[] { 150, 200, 250, 275, 300 }, Array.ConvertAll(data.score_data[..5], data.GetScorePoints));
	}

	[Fact]
	public void TheLocalTableIsFullOnlyWhenNoDefaultEntryIsLeft()
	{
		var data = NewData();
		// Nine high scores replace nine defaults, and the one default left keeps the table from
		// being full.
		for (int i = 0; i < 9; i++) data.AddNewScore(Entry(1000 + i, DateTime.Now));
		Assert.False(data.LocalLeaderBoardIsFull());
		data.AddNewScore(Entry(2000, DateTime.Now));
		Assert.True(data.LocalLeaderBoardIsFull());
	}

	[Fact]
	public void ScoreDatesFollowTheLanguage()
	{
		var data = NewData();
		string entry = Entry(120, new DateTime(2026, 3, 14));
		// The date is month first for eng, day first for esp, and dashes when the entry has no
		// date.
		data.language = "eng";
		Assert.Equal("03/14/2026", data.GetScoreDate(entry));
		data.language = "esp";
		Assert.Equal("14/03/2026", data.GetScoreDate(entry));
		Assert.Equal("--/--/----", data.GetScoreDate("50,<none>"));
	}

	[Fact]
	public void OldIntegerTotalsAreMigratedToStringsOnce()
	{
		NewData();
		PlayerPrefs.SetInt("accumulated_score", 1234);
		PlayerPrefs.SetInt("accumulated_enemies_destroyed", 56);
		PlayerPrefs.SetInt("accumulated_innocents_destroyed", 7);
		var data = new GlobalDataBehaviour.GameData();
		data.LoadGameData();
		Assert.Equal(1234, data.accumulated_score);
		Assert.Equal(56, data.accumulated_enemies_destroyed);
		Assert.Equal(7, data.accumulated_innocents_destroyed);
		Assert.Equal("1234", PlayerPrefs.GetString("accumulated_score"));
		// GetInt gives 0 for a missing key or for one stored as a string, so this only rules out a
		// nonzero int flag.
		Assert.Equal(0, PlayerPrefs.GetInt("migratedata001"));

		// This value is beyond the int range; totals are now read from the string form as a long,
		// so it survives.
		PlayerPrefs.SetString("accumulated_score", "99999999999");
		var again = new GlobalDataBehaviour.GameData();
		again.LoadGameData();
		Assert.Equal(99999999999, again.accumulated_score);
	}

	[Fact]
	public void TheDayStreakGrowsOnTheNextDayOnlyAndResetsAfterAGap()
	{
		var data = NewData();
		data.consecutive_days_played = 3;
		data.last_date_played = DateTime.Now.ToBinary().ToString();
		// On the same day the streak stays; the day after, it grows by one; after a three-day gap
		// it resets to 0. Each call also stores today as the last date played.
		data.SetLastDatePlayed();
		Assert.Equal(3, data.consecutive_days_played);
		data.last_date_played = DateTime.Now.AddDays(-1).ToBinary().ToString();
		data.SetLastDatePlayed();
		Assert.Equal(4, data.consecutive_days_played);
		data.last_date_played = DateTime.Now.AddDays(-3).ToBinary().ToString();
		data.SetLastDatePlayed();
		Assert.Equal(0, data.consecutive_days_played);
		Assert.Equal(DateTime.Now.Date, DateTime.FromBinary(long.Parse(data.last_date_played)).Date);
	}
}
