using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class EndGameController : MonoBehaviour {

	public Text txtBestCore;
	public Text txtNewScore;
	public Service myService;

	private int bestcore;

	void Start () { 
		myService.myScore = new Service.Score();
		myService.myScore.SetScore(Global.score, SystemInfo.deviceUniqueIdentifier);
		myService.AddNewScoreWWW ();
		// Counts visits to this screen; the splash ad shows on every 10th visit, then the count
		// restarts.
		Global.countToShowSplash++;
		if (Global.countToShowSplash == 10) {
			Global.countToShowSplash = 0;
			StartApp.StartAppWrapper.showSplash ();

		}
		//Get Bestcore from Playerprefs
		bestcore = PlayerPrefs.GetInt ("bestcore", 0);
		//Show Bestcore  and New Score to textBox in EndGameController
		txtBestCore.text = bestcore.ToString ();
		txtNewScore.text = Global.score.ToString ();
		//if New Score> best core so set new score to bestcore
		if (Global.score > bestcore) {
			// The stored best is only overwritten when beaten, and the new best is shown.
			PlayerPrefs.SetInt ("bestcore", Global.score);
			txtBestCore.text = Global.score.ToString ();
		}
		//Set screen as Landscape
		Screen.orientation = ScreenOrientation.Landscape;

		StartApp.StartAppWrapper.addBanner (StartApp.StartAppWrapper.BannerType.AUTOMATIC,StartApp.StartAppWrapper.BannerPosition.BOTTOM);
	}

	void Update () {
	
	}
	public void QuitGame(){
		Application.Quit ();
	}
	public void OnClickRePlayButton(){
		// The banner added in Start is removed before the main game reloads.
		StartApp.StartAppWrapper.removeBanner ();
		Application.LoadLevel ("MainGame");
	}
	public void OnclickRateMe(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.teltelin.whatsnoteii");
	}

}
