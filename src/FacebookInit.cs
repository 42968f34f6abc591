/*
 * Initialises the Facebook SDK once per app run from a singleton that survives scene loads, and
 * reports whether init has finished. If init finds a user already logged in, it preloads
 * leaderboard scores and switches the Facebook button to its logged-in look. It also posts the
 * player's score.
 */
using UnityEngine;
using Facebook;
using System.Collections.Generic;

public class FacebookInit : MonoBehaviour {
	
	private static FacebookInit instance;
	
	private bool isInit=false;
	
	public static FacebookInit Instance {
		get {
			return instance;
		}
	}
	
	public bool getIsInit() {
		return isInit;
	}
	
	void Awake(){
		if (instance == null)
		{
			// Only the first instance is kept across scene loads and calls FB.Init, so init runs
			// once.
			DontDestroyOnLoad(this.gameObject);
			instance = this;
			CallFBInit();
		}
		else if ( instance != this )
		{
			Destroy( this.gameObject );
			return;
		}
	}
	
	private void CallFBInit()
	{
		FB.Init(new InitDelegate(OnInitComplete), new HideUnityDelegate(OnHideUnity),null);

	}
	
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		// FacebookButton polls this flag to decide when to show itself on scene 0.
		isInit=true;
		if(FB.IsLoggedIn)
		{
			LeaderBoard.Instance.GetScores();
			FacebookButton.Instance.swapButtonImage();
			FacebookButton.Instance.ShowFacebookButton();
				
		}
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	public void sendScores(int scores)
	{
		Dictionary<string,string> myDic;
		myDic = new Dictionary<string, string>();
		// The score is sent as a string form field named score to the current user's scores
		// endpoint.
		myDic.Add("score",scores.ToString());
		FB.API("/me/scores",HttpMethod.POST, new FacebookDelegate(ScoreCallback), myDic);
	}
	
	private void ScoreCallback(FBResult response)
	{		
		
		Debug.Log("Response" + response.Text);
	}
}
