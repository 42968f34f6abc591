/*
 * Drives the Facebook button on scene 0. The button appears once Facebook has initialised and
 * shows a logo or a podium sprite depending on login state. On tap it either logs in, or fetches
 * scores and slides the leaderboard in. One instance is kept in a static field, and later copies
 * destroy themselves before setting their sprite.
 */
using UnityEngine;
using Facebook;

public class FacebookButton : MonoBehaviour {
	private static FacebookButton instance;
	public Sprite podium;
	public Sprite fbLogo;
	public GameObject leaderboard;


    public static FacebookButton Instance {
		get {
			return instance;
		}
	}
	
	void Awake(){
		if (instance == null)
		{
			instance = this;
		}
		else if ( instance != this )
		{
			Destroy( this.gameObject );
			return;
		}
		
		//wczytanie przyciskow
		swapButtonImage();
	}
	
	void FixedUpdate () {
		
		// Runs every physics step, so the button's visibility follows the current scene and the
		// init flag without any explicit call.
		if (Application.loadedLevel == 0 && FacebookInit.Instance.getIsInit())
		{
			ShowFacebookButton();
		}
		if (Application.loadedLevel != 0)
		{
			HideFacebookButton();
		}
	
	}
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	public void HideFacebookButton()
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
	}
	public void ShowFacebookButton()
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
	}
	
	
	/// <summary>
	/// Called from Awake and by FacebookInit once login state is known. The sprite tells whether a
	/// tap will log in or open the leaderboard.
	/// </summary>
	public void swapButtonImage()
	{
		if (FB.IsLoggedIn){
			SpriteRenderer fb_image = gameObject.GetComponent<SpriteRenderer>();
			fb_image.sprite = podium;
		}else
		{
			SpriteRenderer fb_image = gameObject.GetComponent<SpriteRenderer>();
			fb_image.sprite = fbLogo;
			
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	}
	void feedCallback(FBResult result)
	{
		Debug.Log("response"+result.ToString());
	}
	
	void PublishComplete(FBResult result)
	{
		Debug.Log("publish response: "+result.Text);
	}
	
	
	void OnMouseUpAsButton()
	{
		// LEADERBOARD 
		if(!FB.IsLoggedIn)
		{
			CallFBLogin();
		}else{
			// Scores are requested before the board slides in. GetScores may only refill cached
			// rows instead of starting a new request.
			leaderboard.GetComponent<LeaderBoard>().GetScores();
			leaderboard.GetComponent<LeaderBoard>().ShowLeaderBoard();
		}


		
	}
	
	void CallFBLogin()
	{
		// Asks for status, friends and publishing permissions; the outcome arrives in
		// LoginCallback.
		FB.Login("user_status,user_friends,publish_actions", LoginCallback);
		
	}
	
	void LoginCallback(FBResult result)
	{
		// An error and a login that ends without a session both restore the logo, so the next tap
		// tries to log in again.
		if (result.Error != null)
		{
			SpriteRenderer fb_image = gameObject.GetComponent<SpriteRenderer>();
			fb_image.sprite = fbLogo;
		}else if (!FB.IsLoggedIn)
		{
			SpriteRenderer fb_image = gameObject.GetComponent<SpriteRenderer>();
			fb_image.sprite = fbLogo;	
		}else{
			
			// After a successful login, scores are fetched right away, but ShowLeaderBoard is not
			// called here, so the board stays hidden until the next tap.
			leaderboard.GetComponent<LeaderBoard>().GetScores();

			FB.PublishInstall(new FacebookDelegate(PublishComplete));

			SpriteRenderer fb_image = gameObject.GetComponent<SpriteRenderer>();
			fb_image.sprite = podium;
		}
	}
}
