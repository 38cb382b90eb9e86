using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the example builds it, on a fresh device, and reads what it shows.</summary>
static class Play {
	public static StringWriter output;

	public static void Start(string scene) {
		File.Delete("PlayerPrefs.txt");
		Global.score = Global.countToShowPlash = 0;
		Global.UserName = null;
		Engine.quit = false;
		Console.SetOut(output = new StringWriter());
		Program.RegisterScenes();
		Application.LoadLevel(scene);
		Engine.Run(0.1f);
	}

	public static T Find<T>() where T : Component {
		return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	public static string Text(string name) {
		return Engine.objects.First(o => o.name == name).GetComponent<Text>().text;
	}

	/// <summary>Points the scores service at a listener on 127.0.0.1 and returns the path and body of what send posts.</summary>
	public static string Receive(Action send) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:5081/");
		listener.Start();
		try {
			Service.addNewScoreUrl = "http://127.0.0.1:5081/api/Score/AddNewScore";
			Service.addNewAnsAnswerUrl = "http://127.0.0.1:5081/api/Answer/AddNewAnswerModel";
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
