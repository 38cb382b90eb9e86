/*
 * Static fields carry the score, splash counter and player name between scenes.
 */
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;

public class Global {
	public static int score = 0;
	public static int countToShowSplash;
	public static string UserName;
}
