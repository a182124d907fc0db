/*
 * Shows at most two interstitial ads per session. Awake picks one chapter from each of two lists,
 * and TryAd shows an ad when the given chapter matches a pick whose ad has not been shown yet. Ads
 * are requested with child-directed treatment, and each closed ad is destroyed and replaced by a
 * fresh load so one is ready for the next chance.
 */
using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {
    private const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private const string BANNER_ID = "YOUR_BANNER_AD_UNIT_ID";
    private BannerView bannerView;
    private InterstitialAd interstitial;

    public static AdManager instance;

    private bool ad1shown;
    private bool ad2shown;

    private int chapter1ForAd;
    private int chapter2ForAd;

    private int[] chapters1 = { 3, 4, 6, 8, 12 };
    private int[] chapters2 = { 19, 21, 22, 24, 25 };

    void Awake()
    {
        instance = this;

        // Random.Range with int bounds excludes the upper bound, so any element can be picked; for
        // five entries the index runs from 0 to 4.
        chapter1ForAd = chapters1[UnityEngine.Random.Range(0, chapters1.Length)];
        chapter2ForAd = chapters2[UnityEngine.Random.Range(0, chapters2.Length)];

        RequestInterstitial();
    }

    public IEnumerator TryAd(int chapterNum)
    {
        // Waits one frame before deciding.
        yield return null;

        bool needShowAd = false;

        if (!ad1shown && chapterNum == chapter1ForAd)
        {
            needShowAd = true;
        } else if (!ad2shown && chapterNum == chapter2ForAd)
        {
            needShowAd = true;
        }

        if (needShowAd)
        {
            ShowInterstitial(chapterNum);
        }
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .TagForChildDirectedTreatment(true)
                .Build();
    }

    // Request Interstitial
    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(INTERSTITIAL_ID);
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(createAdRequest());
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        DestroyInterstitial();
        RequestInterstitial();
    }

    // Show Interstitial
    private void ShowInterstitial(int chapterNum)
    {
        // If the ad has not loaded yet, nothing is shown and the flag stays false, so a later call
        // with the same chapter can try again.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

            // Chapters below 19 count against the first slot and the rest against the second,
            // matching the ranges of the two chapter lists.
            if (chapterNum < 19)
            {
                ad1shown = true;
            } else if (chapterNum >= 19)
            {
                ad2shown = true;
            }
        }
    }

    // Destroy Interstitial
    public void DestroyInterstitial()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    void OnApplicationQuit()
    {
        DestroyInterstitial();
    }

}
