using UnityEngine;
using System.Collections;

public class buttonScript : MonoBehaviour {

	public bool left;
	public bool center;
	public bool right;
	public bool moreGames;
	
	public string AndroidPaczka;
	public string AppleID;
	public string WP8appID;
	
	
	void OnMouseUpAsButton()
	{
		// The click pulse runs for every button kind, independent of which flag is set.
		StartCoroutine("resizeOnClick");

		if(moreGames){
			GoogleAnalytics.instance.LogEvent("MoreGames","Click");
			Application.LoadLevel(1);
		}	

		
		// The flags are checked separately, so a button with several flags set runs every matching
		// action.
		if (left)
		{
			// Never and Yes both set NeverShow, while the middle button only hides the prompt, so
			// it can show again on a later third launch.
			GoogleAnalytics.instance.LogEvent("Ocena","Never");
			PlayerPrefs.SetInt("NeverShow", 1);
			MSGboxScript.Instance.HideKids();
		}
		if (center)
		{
			MSGboxScript.Instance.HideKids();
		}
		if (right)
		{	
			
			GoogleAnalytics.instance.LogEvent("Ocena","Yes");
			Debug.Log("right");
			
			string uri = "market://details?id="+AndroidPaczka;
			MSGboxScript.Instance.HideKids();
			PlayerPrefs.SetInt("NeverShow", 1);
			Application.OpenURL(uri);
			
		}
	}
	
	
	private bool hasOrgScale = false;
	private Vector3 orgScale;
	
	/// <summary>
	/// Enlarges the button by 1.2 in x and y for 0.1 seconds, then restores the scale it had before
	/// its first pulse, so a tap during a pulse doesn't keep the enlarged scale.
	/// </summary>
	IEnumerator resizeOnClick(){
		if(!hasOrgScale)
		{
			orgScale = transform.localScale;
			hasOrgScale = true;
		}
		Vector3 scale = orgScale;
		scale.x *= 1.2f;
		scale.y *= 1.2f;
		transform.localScale = scale;
		yield return new WaitForSeconds (0.1f);
		transform.localScale = orgScale;
		
	}
}
