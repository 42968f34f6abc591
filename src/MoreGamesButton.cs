/*
 * On tap, logs a MoreGames analytics event for gameLink, then opens that app's store page through
 * a market URI.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {

	public string gameLink;
	
	void OnMouseUpAsButton()
	{
		string uri = "market://details?id="+gameLink;
		GoogleAnalytics.instance.LogEvent("MoreGames",gameLink);		
		Application.OpenURL(uri);
	}
}
