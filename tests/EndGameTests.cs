/*
 * Checks the end scene: a score above the saved best replaces it and is posted, a lower one leaves
 * the best as it was, and a splash counter set short of its limit shows the splash on the second
 * visit.
 */
using UnityEngine;
using Xunit;

public class EndGameTests : Play {

	[Fact]
	public void TheEndScreenShowsTheScoresStoresABeatenBestAndPostsTheScore() {
		Global.score = 5;
		PlayerPrefs.SetInt("bestcore", 3);
		// Receive starts listening before Load runs, so the post sent during the scene's first
		// frames is caught.
		Assert.Equal("/api/Score/AddNewScore {\"score\":5,\"UserId\":\"" + SystemInfo.deviceUniqueIdentifier + "\"}", Receive(() => Load("EndGame")));
		Assert.Equal("5", Text("txtNewScore"));
		Assert.Equal("5", Text("txtBestCore"));
		Assert.Equal(5, PlayerPrefs.GetInt("bestcore", 0));
		Assert.Contains("StartApp adds a AUTOMATIC banner at the BOTTOM", output.ToString());
		// Click looks methods up by exact, case-sensitive name, so the lower-case c in
		// OnclickRateMe must match the script.
		Program.Execute("OnclickRateMe");
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", output.ToString());
		Program.Execute("OnClickRePlayButton");
		Assert.Contains("StartApp removes the banner", output.ToString());
		Assert.Equal("MainGame", Engine.loadedLevelName);
	}

	[Fact]
	public void ABestNotBeatenIsKeptAndEveryTenthVisitShowsASplash() {
		Global.score = 2;
		PlayerPrefs.SetInt("bestcore", 3);
		Global.countToShowSplash = 8;
		Load("EndGame");
		Assert.Equal(3, PlayerPrefs.GetInt("bestcore", 0));
		Assert.DoesNotContain("splash", output.ToString());
		Load("EndGame");
		Assert.Contains("StartApp shows a splash ad", output.ToString());
		Assert.Equal(0, Global.countToShowSplash);
		Program.Execute("QuitGame");
		Assert.True(Engine.quit);
	}
}
