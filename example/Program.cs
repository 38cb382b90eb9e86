// The start: it does the engine's part. It builds the game's four scenes as Unity's scene files would,
// wiring each script's public fields, runs frames, and turns typed commands into a player's clicks,
// typing and key presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>The first argument is the scores service's base URL; it defaults to the stand-in's.</summary>
	public static void Main(string[] args) {
		PointScoresAt(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
		RegisterScenes();
		Application.LoadLevel("Name");
		Execute("wait 0.1");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Execute(line);
	}

	/// <summary>Both URLs are computed once from Service.hostUrl, so setting hostUrl alone would change neither.</summary>
	public static void PointScoresAt(string hostUrl) {
		Service.addNewScoreUrl = hostUrl + "api/Score/AddNewScore";
		Service.addNewAnswerUrl = hostUrl + "api/Answer/AddNewAnswerModel";
	}

	public static void RegisterScenes() {
		Engine.scenes["Name"] = () => {
			Add<NameController>("Name").ipName = Add<InputField>("ipName");
		};
		Engine.scenes["StartMenu"] = () => {
			StartGameController menu = Add<StartGameController>("StartMenu");
			menu.txtName = Add<Text>("txtName");
			menu.enterNameDialog = new GameObject("enterNameDialog");
			GameObject panel = new GameObject("panel", menu.enterNameDialog);
			Label("txtEnterName", "Enter your name", panel);
			menu.inputName = Add<InputField>("inputName", panel);
			menu.player = Add<SoundPlayer>("player");
			menu.player.gameObject.AddComponent<AudioSource>();
			Add<StartAppBackPlugin>("StartAppBackPlugin");
			Add<UnityAd>("UnityAd");
		};
		Engine.scenes["MainGame"] = () => {
			MainGameController game = Add<MainGameController>("MainGame");
			game.myPiano = Add<Piano>("Piano");
			game.myPiano.gameObject.AddComponent<AudioSource>();
			game.myTimer = Add<Timer>("Timer");
			game.myTimer.txtValue = Add<Text>("txtTimer");
			game.myTimer.InitSecond = 10;
			game.questionNotes = new List<GameObject>();
			game.hearts = new List<GameObject>();
			for (int i = 1; i <= 7; i++) {
				game.questionNotes.Add(new GameObject("slot" + i));
				Add<Text>("note" + i, game.questionNotes[i - 1]);
			}
			for (int i = 1; i <= 3; i++)
				game.hearts.Add(Label("heart" + i, "♥").gameObject);
			game.txtScore = Add<Text>("txtScore");
			game.txtFunny = Add<Text>("txtFunny");
			game.lose = Label("lose", "Game over").gameObject;
			game.lose.SetActive(false);
			game.txtName = Add<Text>("txtName");
		};
		Engine.scenes["EndGame"] = () => {
			EndGameController end = Add<EndGameController>("EndGame");
			end.txtBestCore = Add<Text>("txtBestCore");
			end.txtNewScore = Add<Text>("txtNewScore");
			end.myService = Add<Service>("Service");
		};
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new() {
		return new GameObject(name, parent).AddComponent<T>();
	}

	static Text Label(string name, string text, GameObject parent = null) {
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// One typed command: "wait seconds" lets game time pass; "type object text", "key Escape" and
	/// "Method [arg]" act as the player would, then three frames run, so that a scene it loads has
	/// started. Then the scene's name and every visible Text are printed.
	/// </summary>
	public static void Execute(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : null;
		Engine.Catch(() => {
			if (words[0] == "wait") {
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			} else if (words[0] == "type") {
				string[] field = arg.Split(new[] { ' ' }, 2);
				Engine.objects.First(o => o.name == field[0]).GetComponent<InputField>().text = field.Length > 1 ? field[1] : "";
			} else if (words[0] == "key") {
				Engine.Release((KeyCode)Enum.Parse(typeof(KeyCode), arg));
			} else {
				Click(words[0], arg);
			}
		});
		if (words[0] != "wait")
			Engine.Run(0.05f);
		Console.WriteLine("[" + Engine.loadedLevelName + "] " + string.Join(" | ", Engine.objects.Where(o => o.activeInHierarchy)
			.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.name + ": " + t.text).ToArray()));
	}

	/// <summary>Calls that public method of a script in the loaded scene, as a button would.</summary>
	static void Click(string method, string arg) {
		foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.Components).OfType<MonoBehaviour>()) {
			MethodInfo target = script.GetType().GetMethod(method);
			if (target == null)
				continue;
			ParameterInfo[] parameters = target.GetParameters();
			object[] values = null;
			if (parameters.Length > 0) {
				Type type = parameters[0].ParameterType;
				values = new[] { type == typeof(AudioClip) ? Resources.Load<AudioClip>(arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) };
			}
			target.Invoke(script, values);
			return;
		}
		Console.WriteLine("No script in this scene has " + method);
	}
}
