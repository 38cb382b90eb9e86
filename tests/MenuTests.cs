/*
 * Covers the Name scene, where a saved non-empty name skips straight to the start menu. It also
 * covers the start menu, loaded fresh for each test, with its name dialog, sound player, Escape
 * key and ads. Play deletes the PlayerPrefs file before each test.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class NameTests : Play {

	[Fact]
	public void EnteringANameSavesItAndTheStartMenuGreetsIt() {
		Load("Name");
		Program.Execute("type ipName Ann");
		Program.Execute("EnterName");
		Assert.Equal("Ann", PlayerPrefs.GetString("username"));
		Assert.Equal("Ann", Global.UserName);
		Assert.Equal("StartMenu", Engine.loadedLevelName);
		Assert.Equal("Welcome Ann. Let show your music talent!", Text("txtName"));
		Assert.False(Object("enterNameDialog").activeSelf);
	}

	[Fact]
	public void ASavedNameSkipsTheNameSceneButAnEmptyOneAsksAgain() {
		// An empty saved name counts as none, so the Name scene stays loaded.
		PlayerPrefs.SetString("username", "Ann");
		Load("Name");
		Assert.Equal("StartMenu", Engine.loadedLevelName);
		PlayerPrefs.SetString("username", "");
		Load("Name");
		Assert.Equal("Name", Engine.loadedLevelName);
	}
}

public class StartMenuTests : Play {

	public StartMenuTests() {
		Load("StartMenu");
	}

	[Fact]
	public void TheStartMenuAsksForANameGreetsAndPlays() {
		Assert.True(Object("enterNameDialog").activeSelf);
		Program.Execute("type inputName Bob");
		Program.Execute("GetName");
		Assert.Equal("Bob", PlayerPrefs.GetString("username"));
		Assert.Equal("Welcome Bob. Let show your music talent!", Text("txtName"));
		Assert.False(Object("enterNameDialog").activeSelf);
		Program.Execute("PlayGame");
		Assert.Equal("MainGame", Engine.loadedLevelName);
	}

	[Fact]
	public void TheSoundPlayerPlaysAClipAndRepeatsIt() {
		// Click loads the AudioClip argument with Resources.Load, which names the clip after the
		// path's last part, giving "player plays 3" when the file exists.
		Program.Execute("PlayAudio Sounds/MusicNotes/3");
		Program.Execute("RepeatAudio");
		Assert.Equal(2, Regex.Matches(output.ToString(), "player plays 3\n").Count);
	}

	[Fact]
	public void EscapeQuitsUnlessTheAdSdkHandlesIt() {
		Assert.Contains("StartApp loads an ad", output.ToString());
		// Escape counts as released for one frame, and onBackPressed returns false, so quitting is
		// expected.
		Program.Execute("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void UnityAdsShowTheDefaultAdAtStartAndARewardedOneOnDemand() {
		Assert.Contains("Unity Ads shows defaultVideo", output.ToString());
		Program.Execute("ShowRewardedAd");
		// Show calls the callback with Finished right after its log line, so the success message
		// is expected on the next line.
		Assert.Contains("Unity Ads shows rewardedVideo\nThe ad was successfully shown.", output.ToString());
	}
}
