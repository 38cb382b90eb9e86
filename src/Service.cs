/*
 * Posts a Score or AnswerModel as UTF-8 JSON to the scores API, either through a WebRequest sent
 * by the SendRequest coroutine or through Unity's WWW class with WaitForRequest. The WebRequest
 * path keeps the request and the body bytes in shared fields that SendRequest reads a frame later,
 * so those fields belong to whichever Add method ran last. Callers fill myScore or myAnswer before
 * calling the matching method.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Net;
using Newtonsoft.Json;
using System.Text;
using System.Collections.Generic;

public class Service : MonoBehaviour
{
    public static string hostUrl = "http://scores-api.example/";

    /// <summary>
    /// Built once at static initialization, so assigning hostUrl later does not change these
    /// addresses.
    /// </summary>
    public static string addNewScoreUrl = hostUrl + "api/Score/AddNewScore";
    public static string addNewAnswerUrl = hostUrl + "api/Answer/AddNewAnswerModel";

    public Score myScore;
    public AnswerModel myAnswer;
    /// <summary>
    /// Written by AddNewScore and AddNewUserAnswer and read when SendRequest resumes; a second call
    /// before then replaces the request and body that the first coroutine sends.
    /// </summary>
    WebRequest request;

    byte[] raw;
    string text;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AddNewScore()
    {
        request = WebRequest.Create(addNewScoreUrl);
        request.Method = "POST";
        request.ContentType = "application/json";

        // Newtonsoft writes the public fields of Score under their field names, so the JSON keys
        // here are "score" and "UserId".
        string json = JsonConvert.SerializeObject(myScore);
        raw = Encoding.UTF8.GetBytes(json);
        request.ContentLength = raw.Length;

        StartCoroutine(SendRequest());
    }

    public void AddNewScoreWWW()
    {
        string json = JsonConvert.SerializeObject(myScore);
        raw = Encoding.UTF8.GetBytes(json);

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        headers.Add("Content-Length", raw.Length.ToString());

        // Passing body bytes makes WWW send a POST with these headers.
        WWW request = new WWW(addNewScoreUrl, raw, headers);
        StartCoroutine(WaitForRequest(request, result =>
        {
            Debug.Log(result);
        }));
    }

    public void AddNewUserAnswer()
    {
        request = WebRequest.Create(addNewAnswerUrl);
        request.Method = "POST";
        request.ContentType = "application/json";

        string json = JsonConvert.SerializeObject(myAnswer);
        raw = Encoding.UTF8.GetBytes(json);
        request.ContentLength = raw.Length;

        StartCoroutine(SendRequest());
    }

    public void AddNewUserAnswerWWW()
    {
        string json = JsonConvert.SerializeObject(myAnswer);
        raw = Encoding.UTF8.GetBytes(json);

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        headers.Add("Content-Length", raw.Length.ToString());

        WWW request = new WWW(addNewAnswerUrl, raw, headers);
        StartCoroutine(WaitForRequest(request, result =>
        {
            Debug.Log(result);
        }));
    }

    public class Score
    {
        public int score;
        public string UserId;

        /// <summary>
        /// Stores deviceId in UserId, the key the score is sent under.
        /// </summary>
        public void SetScore(int score, string deviceId)
        {
            this.score = score;
            this.UserId = deviceId;
        }
    }

    public class AnswerModel
    {
        public string deviceId;
        public string correctNote;
        public string userAnswer;
        public bool result;
        /// <summary>
        /// SetAnswer never assigns time, so it is sent as an empty string unless it is set
        /// directly.
        /// </summary>
        public string time = string.Empty;

        public void SetAnswer(string deviceId, string correctNote, string userAnswer, bool result)
        {
            this.deviceId = deviceId;
            this.correctNote = correctNote;
            this.result = result;
            this.userAnswer = userAnswer;
        }
    }

    /// <summary>
    /// Writes the body, then fetches and closes the response, which releases the connection; an
    /// error reply throws.
    /// </summary>
    IEnumerator SendRequest()
    {
        // Waits one frame before writing the body, so the caller returns first.
        yield return null;
        using (Stream httpStream = request.GetRequestStream())
        {
            httpStream.Write(raw, 0, raw.Length);
        }
        request.GetResponse().Close();
    }

    public static IEnumerator WaitForRequest(WWW www, Action<string> callback)
    {
        yield return www;

        if (www.error == null)
        {
            if (callback != null)
            {
                callback(www.text);
            }
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
            if (callback != null)
            {
                callback(www.text);
            }
        }
    }
}
