/*
 * Skips name entry when PlayerPrefs already holds a username; otherwise EnterName stores the typed
 * name, sets Global.UserName and loads StartMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameController : MonoBehaviour {

    public InputField ipName;
    // Use this for initialization
    private string username;
	void Start () {
        username = PlayerPrefs.GetString("username", string.Empty);
        if (username != string.Empty)
        {
            Global.UserName = username;
            Application.LoadLevel("StartMenu");
        }
	}

    public void EnterName()
    {
        string inputName = ipName.text;
        // Saving an empty name leaves Start showing this screen again next time.
        PlayerPrefs.SetString("username", inputName);
        Global.UserName = inputName;
        Application.LoadLevel("StartMenu");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
