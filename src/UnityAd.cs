/*
 * Initializes Unity Ads on Start and shows a default ad once the default placement is ready;
 * ShowRewardedAd shows the "rewardedVideo" placement and logs how it ended through
 * HandleShowResult. Both show methods log a line and return when their placement is not ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAd : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(ShowOnStart());
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Implement a function for showing a default ad.
    public void ShowDefaultAd()
    {
        if (!Advertisement.IsReady())
        {
            Debug.Log("Ads not ready for default placement");
            return;
        }

        Advertisement.Show();
    }

    // Implement a function for showing a rewarded video ad:
    public void ShowRewardedAd()
    {

        if (!Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
            return;
        }

        // The default ad in ShowDefaultAd has no result callback; only this rewarded path reaches
        // HandleShowResult.
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private void Initialize()
    {
        // Initialize calls Advertisement.Initialize only when this id is non-empty, the platform
        // is supported and Ads is not already initialized; otherwise it just logs.
        string gameId = "YOUR_GAME_ID";

        if (string.IsNullOrEmpty(gameId))
        {
            Debug.Log("Failed to initialize Unity Ads. Game ID is null or empty.");
        }
        else if (!Advertisement.isSupported)
        {
            Debug.Log("Unable to initialize Unity Ads. Platform not supported.");
        }
        else if (Advertisement.isInitialized)
        {
            Debug.Log("Unity Ads is already initialized.");
        }
        else
        {
            Advertisement.Initialize(gameId);
        }
    }

    IEnumerator ShowOnStart()
    {
        Initialize();

        // Polls every half second with no limit, so on an unsupported platform the coroutine keeps
        // waiting and never shows an ad.
        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {
            yield return new WaitForSeconds(0.5f);
        }

        ShowDefaultAd();
    }
}
