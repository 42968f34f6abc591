/*
 * Creates one top smart banner and one interstitial when the component starts, loading both with
 * the same ad request. It exposes methods to hide, show or destroy the banner and to show the
 * interstitial. The banner is shown as soon as it loads. Opening the interstitial, closing it, or
 * leaving the app from it each load scene 0.
 */
using UnityEngine;
using System;

// Example script showing how to invoke the Google Mobile Ads Unity plugin.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	
	
	/// <summary>
	/// Assigned in Start rather than Awake, so it is null until this component's Start has run. The
	/// about screen's Update reads it on every frame.
	/// </summary>
	public static GoogleMobileAdsDemoScript Instance;
	private GoogleMobileAds.Api.BannerView bannerView;
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	
	
	
	
	// Use this for initialization
	void Start() {
		
		Instance = this;
		
		RequestBanner();
		RequestInterstitial();
	}
	
	void Update() {
	}
	
	/// <summary>
	/// These wrappers use bannerView, which RequestBanner sets in Start, so they need Start to have
	/// run first.
	/// </summary>
	public void HideBanner()
	{
		bannerView.Hide();
	}
	
	public void ShowBanner()
	{
		bannerView.Show();
	}
	
	public void DestroyBanner()
	{
		bannerView.Destroy();
	}
	
	/// <summary>
	/// The public entry point, which skips the IsLoaded check made by the private ShowInterstitial
	/// below.
	/// </summary>
	public void ShowIntersitial (){
		interstitial.Show();
	}

	
	private void RequestBanner()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		// Create a smart banner at the top of the screen.
		bannerView = new GoogleMobileAds.Api.BannerView(adUnitId,GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	
	/// <summary>
	/// Builds the request shared by both ads. It registers the simulator and one device as test
	/// devices, adds keywords, and sets gender and birthday. It also marks the request as not
	/// child-directed and adds one extra colour value.
	/// </summary>
	private GoogleMobileAds.Api.AdRequest createAdRequest()
	{
		return new GoogleMobileAds.Api.AdRequest.Builder()
			
			
			.AddTestDevice(GoogleMobileAds.Api.AdRequest.TestDeviceSimulator)
			
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game,zombie,apocalypse,ball,bubble")
			.SetGender(GoogleMobileAds.Api.Gender.Unknown)
			.SetBirthday(new DateTime(1996, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	
	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/1111111111";
		
		// Create an interstitial.
		interstitial = new  GoogleMobileAds.Api.InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	/// <summary>
	/// Shows the ad only once it has loaded; otherwise it logs a message and does nothing, with no
	/// retry.
	/// </summary>
	private void ShowInterstitial ()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}
	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, EventArgs args) {
		print("HandleAdLoaded event received.");
		bannerView.Show();
	}

	public void HandleAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args) {
	}
	
	public void HandleAdOpened(object sender, EventArgs args) {
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args) {
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args) {
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args) {
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args) {
	}
	
	public void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args) {
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args) {
		// Loads scene 0 as soon as the interstitial opens; the closed and left-application
		// handlers do the same.
		Application.LoadLevel(0);
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args) {
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args) {
		Application.LoadLevel(0);
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args) {
		Application.LoadLevel(0);
	}
	
	#endregion
}
