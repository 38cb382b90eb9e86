using UnityEngine;
using UnityEngine.UI;

public class StartGameController : MonoBehaviour {

	public SoundPlayer player;
	public Text txtName;
	public GameObject enterNameDialog;
	public InputField inputName;
	private string name;

	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.Landscape;
		name = PlayerPrefs.GetString ("username");
		// GetString returns an empty string when no name was saved, so the first launch asks for a
		// name.
		if (name == string.Empty) {
			ShowDialog(true);
		} else {
			ShowDialog(false);
			txtName.text = "Welcome "+ name + ". Let show your music talent!";
			Global.UserName = name;
		}


	}

	void Update()
	{
		// Orientation is reapplied every frame, not only in Start.
		Screen.orientation = ScreenOrientation.Landscape;
	}
	public void GetName()
	{
		name = inputName.text;
		//Keep name for the game
		Global.UserName = name;
		//Save name to device
		PlayerPrefs.SetString("username",name);
		// Writes to storage now, not only when the app quits.
		PlayerPrefs.Save();
		txtName.text = "Welcome "+ name + ". Let show your music talent!";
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
