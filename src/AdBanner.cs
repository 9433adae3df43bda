/*
 * Loads a Google Mobile Ads banner at the top of the screen when the component starts, and
 * destroys it along with the component. RequestBanner builds the BannerView, attaches the logging
 * handlers and loads it with the request from createAdRequest. Start must call it before Show,
 * because bannerView stays null until then. The interstitial path follows the same pattern:
 * RequestInterstitial creates and loads the interstitial field, and ShowInterstitial shows it only
 * once the SDK reports it loaded. Every handler only prints which event arrived.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdBanner : MonoBehaviour {
    /// <summary>
    /// Set only in RequestBanner; Update and OnDestroy use it directly, so they depend on Start
    /// having run first.
    /// </summary>
    private BannerView bannerView;
    private InterstitialAd interstitial;
    void Start() {
        RequestBanner();
        bannerView.Show();
    }
    void Update()
    {
        // Show is called on every frame, not only once after loading.
        bannerView.Show();
    }
    void OnDestroy()
    {
        bannerView.Destroy();
    }
    private void RequestBanner(){

        string id = "ca-app-pub-0000000000000000/0000000000";
        bannerView = new BannerView(id, AdSize.SmartBanner, AdPosition.Top);
        // The handlers are attached before LoadAd, so they are already in place when this
        // request's loaded or failed event arrives.
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;
        bannerView.LoadAd(createAdRequest());
    }
    private void RequestInterstitial(){
        string id = "ca-app-pub-0000000000000000/1111111111";

        // A new InterstitialAd is created on each call, with its own set of handlers and its own
        // load request.
        interstitial = new InterstitialAd(id);
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        interstitial.LoadAd (createAdRequest());
    }
    /// <summary>
    /// Every request built here marks the simulator and one listed device as test devices, and adds
    /// a keyword, a gender, a fixed birthday, a not-child-directed flag and a background color
    /// extra.
    /// </summary>
    private AdRequest createAdRequest(){
        return new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "e16236")
            .Build();
    }
    private void ShowInterstitial(){
        // Show is only called once loading has finished; otherwise the else branch just logs.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        } else {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }
    public void HandleAdLoaded(object sender, EventArgs args) {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                + args.Message);
    }
    public void HandleAdOpened(object sender, EventArgs args) {
        MonoBehaviour.print("HandleAdOpened event received");
    }
    private void HandleAdClosing(object sender, EventArgs args) {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args) {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args) {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
    public void HandleInterstitialLoaded(object sender, EventArgs args) {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }
    public void HandleInterstitialOpened(object sender, EventArgs args) {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }
    private void HandleInterstitialClosing(object sender, EventArgs args) {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }
    public void HandleInterstitialClosed(object sender, EventArgs args) {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }
    public void HandleInterstitialLeftApplication(object sender, EventArgs args) {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
}
