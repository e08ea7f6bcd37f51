// One test for each job of the game, played through the example's commands.
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Session;

/// <summary>
/// Each test replays command lines through Play and checks scene objects, saved preferences or the
/// printed text Play returns.
/// </summary>
public class JobTests
{
	[Fact]
	public void MainMenuScrollsAndItsButtonsPlayAndQuit()
	{
		Start();
		// At 0.02 seconds a frame, 200 frames are 4 seconds; the background, which starts at -5,
		// must be above 2 by then and below 0 after 60 more frames.
		Play("frames 200");
		Assert.True(Position("Background").y > 2);
		Play("frames 60");
		Assert.True(Position("Background").y < 0);
		Assert.Contains("quit", Play("button Quit"));
		Assert.True(SceneManager.quit);

		Start();
		Play("key escape", "frames 1");
		Assert.True(SceneManager.quit);

		Start();
		Play("button Play", "frames 1");
		Assert.Equal("levelselect", Application.loadedLevelName);
	}

	[Fact]
	public void ProgressIsWrittenOnTheFirstRunAndReadOnTheNext()
	{
		string prefs = Path.GetTempFileName();
		Start(prefs: prefs);
		Play("frames 1");
		Assert.Equal("3".PadRight(44, '0'), PlayerPrefs.GetString("Stars"));
		Assert.Equal(0, PlayerPrefs.GetInt("Deaths"));
		// Rewritten in the tab-separated form PlayerPrefs reads, one key and value a line.
		File.WriteAllText(prefs, "Stars\t" + "3312".PadRight(44, '0') + "\nDeaths\t7\n");

		Start(prefs: prefs);
		Play("button Play", "frames 2");
		Assert.Equal("6", Get<Text>("StarCounter").text);
		Assert.Equal("7", Get<Text>("DeathCounter").text);
	}

	[Fact]
	public void LevelSelectShowsOpensAndEntersNodesAndMovesTheMap()
	{
		Start("3" + "31");
		Play("button Play", "frames 2");
		Assert.Equal("goldAvailable", Get<SpriteRenderer>("Level1").sprite.name);
		Assert.Equal("available", Get<SpriteRenderer>("Level3").sprite.name);
		Assert.Equal("notAvailable", Get<SpriteRenderer>("Level4").sprite.name);
		Assert.Equal("4", Get<Text>("StarCounter").text);

		// Clicking a node that lacks stars shows it locked and fades in the island warning;
		// clicking another node puts it back to notAvailable.
		Play("click Level4", "frames 10");
		Assert.Equal("locked", Get<SpriteRenderer>("Level4").sprite.name);
		Assert.True(Get<SpriteRenderer>("IslandWarning1").color.a > 0);
		Play("click Level2");
		Assert.Equal("oneStar", Get<SpriteRenderer>("Level2").sprite.name);
		Assert.Equal("notAvailable", Get<SpriteRenderer>("Level4").sprite.name);
		Play("click TestDot");
		Assert.Equal("tochange", Get<SpriteRenderer>("TestDot").sprite.name);

		// With the camera starting at x 6, a drag of 10 must move it left, a resting finger must
		// hold it still, and after release it must keep drifting left.
		Play("drag 10 0", "frames 5");
		float dragged = Position("Main Camera").x;
		Assert.True(dragged < 6);
		Play("drag 0 0", "frames 5");
		Assert.Equal(dragged, Position("Main Camera").x);
		Play("release", "frames 5");
		Assert.True(Position("Main Camera").x < dragged);

		// A second click on the same node enters its level; the first came in the clicks above.
		Play("click Level2", "frames 1");
		Assert.Equal("real_level_2", Application.loadedLevelName);

		Start();
		Play("button Play", "frames 2", "key escape", "frames 1");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerMovesAndTheLevelFollowsAndScares()
	{
		Start();
		EnterLevel(1);
		// 40 frames are 0.8 seconds, under the camera's startWaitTime of 1, so it has not yet
		// moved.
		Play("frames 40");
		Assert.Equal(0, Position("Main Camera").y);
		// The assertions expect a horizontal axis of -1 to carry the player toward positive x.
		Play("axis -1 0", "frames 40");
		Assert.True(Position("Player").x > 0);
		Assert.True(Position("Main Camera").y > 0);
		Assert.Equal(Position("Main Camera").y - 6, Position("GameBorder").y, 3);
		Assert.Equal(Position("Player").x, Position("blobshadow").x, 3);
		Play("frames 300");
		float stopped = Position("Main Camera").y;
		Assert.InRange(stopped, 4, 4.1);
		Play("frames 10");
		Assert.Equal(stopped, Position("Main Camera").y);

		Start(mobile: true);
		EnterLevel(1);
		Assert.Equal("bushes", Get<SpriteRenderer>("Bush").sortingLayerName);
		// A short tilt of 0.7, then a steady -0.3 for 190 frames; passing the bush is expected to
		// change its sorting layer.
		string output = Play("tilt 0 0.7", "frames 10", "tilt 0 -0.3", "frames 190");
		Assert.Equal("tallbushes", Get<SpriteRenderer>("Bush").sortingLayerName);
		Assert.Equal("walltop", Get<SpriteRenderer>("Bird").sortingLayerName);
		Assert.True(Position("Bird").x > 1.5);
		output += Play("frames 60");
		Assert.Contains("anim EvilEye: scare", output);
		Assert.Contains("destroy EvilEye", output);
		Assert.Contains("anim Bird: scare", output);
		Assert.Contains("destroy Bird", output);
	}

	[Fact]
	public void ApplesAndTheGoalGiveThreeStarsThatTheMapShows()
	{
		Start();
		Play("button Play", "frames 2", "drag 10 10", "frames 3", "release", "frames 1", "click Level1");
		// The camera position after the drag and the first click; the map must return to it after
		// the win.
		Vector3 left = Position("Main Camera");
		// The second click enters level 1, which first shows the tutorial; two clicks on PromptBG
		// pass it.
		Play("click Level1", "frames 3", "click PromptBG", "click PromptBG", "frames 2");
		Play("axis 0 1", "frames 10", "axis 0 0", "frames 150");
		Assert.Equal("tochange", Get<SpriteRenderer>("GoldApple1").sprite.name);
		Assert.Equal(2, Get<universal>("UniversalHolder").TellPoints());
		string output = Play("frames 150");
		Assert.Equal("win", Application.loadedLevelName);
		Assert.Contains("anim Stars: three_star", output);
		Assert.Equal('3', PlayerPrefs.GetString("Stars")[1]);

		Play("button Continue", "frames 2");
		Assert.Equal("goldAvailable", Get<SpriteRenderer>("Level1").sprite.name);
		Assert.Equal(left.x, Position("Main Camera").x, 3);
		Assert.Equal(left.y, Position("Main Camera").y, 3);
		Play("click Level1", "click Level1", "frames 1");
		Assert.Equal(0, Get<universal>("UniversalHolder").TellPoints());
	}

	[Fact]
	public void CrimsonKillsAndTheLevelComesBackLater()
	{
		Start("3333");
		EnterLevel(4);
		// Moves up for 20 frames and sideways for 30 until the player dies on Crimson; one death
		// is saved at once.
		string output = Play("axis 0 1", "frames 20", "axis 1 0", "frames 30", "axis 0 0", "frames 1");
		Assert.Contains("anim Player: diesnormalcrimson", output);
		Assert.Contains("sound Player: aCrimson", output);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
		Vector3 body = Position("Player");
		Play("frames 20");
		// The dead body stays where it fell while its shadow fades, and the level is still loaded.
		Assert.Equal(body.y, Position("Player").y, 3);
		Assert.True(Get<SpriteRenderer>("blobshadow").color.a < 0.8f);
		Assert.Equal("real_level_4", Application.loadedLevelName);

		output = Play("frames 50");
		// Nothing is printed between the two loads, so the death scene leads straight back into
		// the level.
		Assert.Contains("load death\nload real_level_4", output);
		Assert.Equal(0, Get<universal>("UniversalHolder").TellPoints());
	}

	[Fact]
	public void LavaFruitUnlocksTheLavaPowerUntilItsChargeRunsOut()
	{
		Start();
		EnterLevel(1);
		// Command skips a toggle that is not interactable, so the toggle staying off means the
		// lava power starts locked.
		Play("toggle LavaButton");
		Assert.False(Get<Toggle>("LavaButton").isOn);
		Play("axis 1 1", "frames 20", "axis -1 -1", "frames 20", "axis 0 0");
		// After the moves above, which must pass the lava fruit at (1.5, 1.5), the same toggle now
		// turns the lava mode on.
		string output = Play("toggle LavaButton", "frames 10");
		Assert.Contains("anim Player: lavamode", output);
		Assert.True(Get<lava_ice>("Lava_Ice").lavaActive);
		Assert.True(GameObject.Find("Cloud(Clone)").transform.localScale.x > 1);
		Assert.InRange(Get<Image>("CheckLava").color.a, 0.9f, 0.99f);

		// 250 frames are 5 seconds, long enough for the charge to run out, which turns the toggle
		// off and locks it again.
		output = Play("frames 250");
		Assert.Contains("anim Player: stoplava", output);
		Assert.False(Get<Toggle>("LavaButton").isOn);
		Assert.False(Get<Toggle>("LavaButton").interactable);
		Assert.Equal(0, Get<Image>("BackgroundLava").color.a, 3);
	}

	[Fact]
	public void TutorialShowsOnTheFirstVisitOnly()
	{
		Start();
		Play("button Play", "frames 2", "click Level1", "click Level1", "frames 3");
		Assert.Equal("tutorialprompt", Application.loadedLevelName);
		Assert.Equal("tutorialsprite", Get<SpriteRenderer>("Prompt").sprite.name);
		Assert.Contains("sound PromptBG", Play("click PromptBG"));
		Play("frames 40");
		Assert.False(GameObject.Find("PromptTop"));
		Assert.False(GameObject.Find("PromptBot"));
		Play("click PromptBG", "frames 2");
		Assert.Equal("real_level_1", Application.loadedLevelName);

		string output = Play("axis 0 -1", "frames 60");
		// Dying reloads level 1 without the prompt: the requester is destroyed right after the
		// load.
		Assert.Contains("load death\nload real_level_1\ndestroy TutorialRequester", output);
		Assert.DoesNotContain("load tutorialprompt", output);
	}

	[Fact]
	public void KeptObjectsLastAndEachSceneGetsAnEventSystem()
	{
		Start();
		Play("frames 1");
		// An EventSystem object appears on the first frame with forceModuleActive set, and the
		// kept objects outlast the load into the level select.
		Assert.True(GameObject.Find("EventSystem").GetComponent<StandaloneInputModule>().forceModuleActive);
		Play("button Play", "frames 2");
		Assert.True(GameObject.Find("Keeper"));
		Assert.True(GameObject.Find("UniversalHolder"));
		Assert.True(Object.FindObjectOfType<EventSystem>());
	}
}
