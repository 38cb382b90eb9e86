using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyUp (KeyCode.Escape)) {

			// The game only quits when the SDK does not handle the back press itself.
			if(!StartApp.StartAppWrapper.onBackPressed(this.gameObject.name))
				exit();
		}
	}

	void exit() {
		
		// Terminates the game
		Application.Quit();
	}
}
