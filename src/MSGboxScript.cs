using UnityEngine;
using System.Collections;

public class MSGboxScript : MonoBehaviour {

	//do manage single instance
	private static MSGboxScript instance;
	//to know if message is shown this way sounds can be shutted down
	private bool isShowing=false;
	
	//to access private singlton variable
	public static MSGboxScript Instance {
		get {
			return instance;
		}
	}
	
	public bool getIsShowing() { 
		return isShowing;
	}
	
	//to allow the message to be considered again on next launch
	void OnApplicationQuit() 
	{
		PlayerPrefs.SetInt("LockOnFirstStart", 0);
	}
	
	
	void Start () 
	{
        //manage single instance
		if (instance == null)
		{
			instance = this;
			
			int lock_on_first_start = PlayerPrefs.GetInt("LockOnFirstStart", 0);
			
			//if this game first launch then do message
			if(lock_on_first_start==0){
				PlayerPrefs.SetInt("LockOnFirstStart", 1);
				
				GoogleAnalytics.instance.LogScreen("GameStart");
				
				// NeverShow is set to 1 by the Never and Yes buttons, and after that the prompt
				// stays hidden.
				int never_show = PlayerPrefs.GetInt("NeverShow", 0);
				int game_launch = PlayerPrefs.GetInt("GameLaunch", 0);
				game_launch = game_launch + 1;
				PlayerPrefs.SetInt("GameLaunch", game_launch);
				
				//NeverShow=0 ask ,=1 never show; game_launch - mod 3 then allow
				if(never_show==0){
					// The rating prompt opens on every third launch, for example on launches 3, 6
					// and 9.
					if(game_launch % 3 == 0){
						showKids();
					}
				} else if (never_show==1){
				}
			}
		}
        //robienie singlton
		else if ( instance != this )
		{
			Debug.Log("second");
			Destroy( this.gameObject );
			return;
		}
		
	}
	//to activate message, buttons and texts
	void showKids(){
		isShowing=true;
		foreach ( Transform child in transform ) {
    		child.gameObject.SetActive(true);
		}
	}
	
	//to hide message when pressing last button
	public void HideKids(){
		StartCoroutine("delay");
		foreach ( Transform child in transform ) {
    		child.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// isShowing stays true for 0.1 seconds after hiding, so a PLAY tap made at the same moment
	/// still sees the message as showing.
	/// </summary>
	IEnumerator delay(){
		//to save logics when user push PLAY when displaying message
		//thanks to this program is not trying to deactivate 3d chooser sounds than are already active
		yield return new WaitForSeconds(.1f);
		isShowing=false;
	}
	
	void Update () 
	{
	}
}
