// The rules that the jobs rest on, in the scenes that the example builds.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class RuleTests
{
	[Fact]
	public void SavedStarsOnlyImproveTotalsSkipIndexZeroAndDeathsCanBeForced()
	{
		// The saved death count of 12 is there to be overridden: after one frame, forcedeaths set
		// with startdeaths 3 must leave Deaths at 3.
		Start(deaths: 12);
		universal progress = Get<universal>("UniversalHolder");
		progress.forcedeaths = true;
		progress.startdeaths = 3;
		Play("frames 1");
		Assert.Equal(3, PlayerPrefs.GetInt("Deaths"));
		Assert.Equal(0, progress.StarsTotal());

		// Level 2 is saved twice, first with 2 points, then after ResetPoints with 1. The lower
		// score must not replace the higher one, so index 2 keeps '2'. Index 0 holds '3', yet
		// StarsTotal is 2, so index 0 is left out of the sum.
		progress.SetLastLevel(2);
		progress.AddPoint();
		progress.AddPoint();
		progress.GravaScore();
		progress.ResetPoints();
		progress.AddPoint();
		progress.GravaScore();
		Assert.Equal("302".PadRight(44, '0'), PlayerPrefs.GetString("Stars"));
		Assert.Equal(2, progress.StarsTotal());
	}

	[Theory]
	[InlineData("3" + "330", "locked", false)]
	[InlineData("3" + "001", "locked", true)]
	[InlineData("3" + "222", "noStar", false)]
	public void IslandNodeOpensWithTheStarMinimumAndThePreviousLevelAndWarnsOnlyOfStars(string stars, string opened, bool warns)
	{
		Start(stars);
		// The 20 frames after the click give the warning time to become visible.
		Play("button Play", "frames 2", "click Level4", "frames 20");
		Assert.Equal(opened, Get<SpriteRenderer>("Level4").sprite.name);
		Assert.Equal(warns, Get<SpriteRenderer>("IslandWarning1").color.a > 0);
	}

	/// <summary>
	/// Each row crosses a digit boundary: 2, 3 and 4 digits step the font from 50 to 40 to 30.
	/// </summary>
	[Theory]
	[InlineData(99, 50)]
	[InlineData(100, 40)]
	[InlineData(1000, 30)]
	public void DeathCounterShrinksWithItsDigits(int deaths, int fontSize)
	{
		Start(deaths: deaths);
		Play("button Play", "frames 2");
		Assert.Equal(fontSize, Get<Text>("DeathCounter").fontSize);
	}

	[Fact]
	public void MapCameraStaysInsideItsBounds()
	{
		Start();
		// The camera keeps moving after release, and the loop checks every one of the next 40
		// frames against the limit, not just the end.
		Play("button Play", "frames 2", "drag -60 -45", "frames 3", "release");
		for (int i = 0; i < 40; i++)
		{
			Play("frames 1");
			Assert.True(Position("Main Camera").x <= 12 && Position("Main Camera").y <= 9);
		}
		Play("drag -100 -100", "frames 20", "release", "frames 20");
		Assert.Equal(12, Position("Main Camera").x);
		Assert.Equal(9, Position("Main Camera").y);
		Play("drag 100 100", "frames 40");
		Assert.Equal(0, Position("Main Camera").x);
		Assert.Equal(0, Position("Main Camera").y);
	}

	[Fact]
	public void TheBorderKillsAndLevelThreeShowsTheDeathScreenAtOnce()
	{
		// "333" opens level 3, and the loop stops at the first death or after 10 seconds.
		Start("333");
		EnterLevel(3);
		Play("axis 0 -1");
		while (PlayerPrefs.GetInt("Deaths") == 0 && Time.time < 10)
		{
			Play("frames 1");
		}
		Assert.Equal("death", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void IceKillsOnlyWithoutIceMode(bool iceMode, bool dies)
	{
		Start();
		EnterLevel(1);
		// The toggle comes after 24 frames, before the 12 frames that decide the death.
		string output = Play("axis -1 1", "frames 24", iceMode ? "toggle IceButton" : "", "frames 12");
		Assert.Equal(dies, output.Contains("anim Player: diesice"));
		Assert.Equal(iceMode, (bool)GameObject.Find("Cloud(Clone)"));
	}

	[Fact]
	public void OnePowerTurnsTheOtherOffAndAnEmptyIceChargeLocksItsToggle()
	{
		Start();
		EnterLevel(1);
		lava_ice powers = Get<lava_ice>("Lava_Ice");
		// Both fruits are given first, so both toggles can be switched.
		powers.IceFruit();
		powers.LavaFruit();
		Play("toggle IceButton", "toggle LavaButton");
		Assert.True(powers.lavaActive);
		Assert.False(powers.iceActive);

		Start();
		EnterLevel(1);
		powers = Get<lava_ice>("Lava_Ice");
		powers.IceFruit();
		powers.LavaFruit();
		Play("toggle LavaButton", "toggle IceButton");
		Assert.True(powers.iceActive);
		Assert.False(powers.lavaActive);
		// 260 frames let the ice charge run out.
		Assert.Contains("anim Player: stopice", Play("frames 260"));
		Assert.False(Get<Toggle>("IceButton").isOn);
		Assert.False(Get<Toggle>("IceButton").interactable);
		Assert.True(Get<Toggle>("LavaButton").interactable);
	}
}
