/*
 * Runs the start screen: it reads the saved player name and either opens the name dialog or greets
 * the player. GetName stores the typed name in PlayerPrefs and Global.UserName, which the main
 * game displays, then hides the dialog. PlayGame loads the MainGame scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameController : MonoBehaviour {

	public SoundPlayer player;
	public Text txtName;
	public GameObject enterNameDialog;
	public InputField inputName;
	private string username;

	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.Landscape;
		username = PlayerPrefs.GetString ("username");
		// GetString returns an empty string for a missing key, so a first launch opens the dialog.
		if (username == string.Empty) {
			ShowDialog(true);
		} else {
			ShowDialog(false);
			txtName.text = "Welcome "+ username + ". Let show your music talent!";
			Global.UserName = username;
		}


	}

	void Update()
	{
		Screen.orientation = ScreenOrientation.Landscape;
	}
	public void GetName()
	{
		username = inputName.text;
		//Keep name for the game
		Global.UserName = username;
		//Save name to device
		PlayerPrefs.SetString("username",username);
		PlayerPrefs.Save();
		txtName.text = "Welcome "+ username + ". Let show your music talent!";
		ShowDialog(false);
	}

	public void ShowDialog(bool show)
	{
		if (show) {
			enterNameDialog.SetActive(true);
			UITransition.PopIn(enterNameDialog.transform.GetChild(0));
		}
		else
		{
			enterNameDialog.SetActive(false);
		}
	}

	public void PlayGame()
	{
		Application.LoadLevel("MainGame");
	}
}
