using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh device, loads scenes as the example builds them, and reads what they show.</summary>
public abstract class Play {
	const string scoresService = "http://127.0.0.1:5081/";
	protected readonly StringWriter output = new StringWriter();

	protected Play() {
		File.Delete("PlayerPrefs.txt");
		Global.score = Global.countToShowSplash = 0;
		Global.UserName = null;
		Engine.quit = false;
		Program.PointScoresAt(scoresService);
		Console.SetOut(output);
		Program.RegisterScenes();
	}

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Engine.Run(0.05f);
	}

	protected static T Find<T>() where T : Component {
		return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	protected static GameObject Object(string name) {
		return Engine.objects.First(o => o.name == name);
	}

	protected static string Text(string name) {
		return Object(name).GetComponent<Text>().text;
	}

	/// <summary>The notes of the current question, which the player hears.</summary>
	protected static List<int> Question() {
		return (List<int>)typeof(MainGameController).GetField("question", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find<MainGameController>());
	}

	/// <summary>Listens on the scores service's address and returns the path and body of what send posts.</summary>
	protected static string Receive(Action send) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(scoresService);
		listener.Start();
		try {
			Task<string> received = listener.GetContextAsync().ContinueWith(task => {
				HttpListenerContext context = task.Result;
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				context.Response.Close();
				return context.Request.Url.AbsolutePath + " " + body;
			});
			send();
			Engine.Run(0.1f);
			Assert.True(received.Wait(5000), "nothing was posted");
			return received.Result;
		} finally {
			listener.Close();
		}
	}
}
