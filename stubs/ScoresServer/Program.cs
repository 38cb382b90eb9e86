// Stand-in for the game's scores server, not the server: it keeps nothing, only prints the path and
// JSON body of each request and answers 200.
using System;
using System.IO;
using System.Net;

public static class Program {

	public static void Main(string[] args) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
		listener.Start();
		Console.WriteLine("Scores stand-in listening on " + string.Join(" ", listener.Prefixes));
		while (true) {
			HttpListenerContext context = listener.GetContext();
			using (StreamReader body = new StreamReader(context.Request.InputStream))
				Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + body.ReadToEnd());
			context.Response.StatusCode = 200;
			context.Response.Close();
		}
	}
}
