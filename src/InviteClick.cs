/*
 * On tap, opens a Facebook app request that invites friends, both users and non-users of the app,
 * to a challenge.
 */
using UnityEngine;
using System;
using Facebook;

public class InviteClick : MonoBehaviour {

	public InviteClick()
	{
	}

	void OnMouseUpAsButton()
	{		
		string sendMsg = string.Empty;
		string Title = "Challenge me in this cool game";
		string filter = "[\"all\",\"app_users\",\"app_non_users\"]";
		string dataMsg = "{}";
		string recips = string.Empty;
		string recip = string.Empty;
		int? maxRecip = null;

		// recip and recips are both empty here, so the parse is skipped, maxRecip stays null and r
		// below is null.
		if( recip != string.Empty )
		{
			try
			{
				maxRecip = int.Parse( recip );
			}
			catch( Exception )
			{}
		}

		string[] r = recips == string.Empty ? null : recips.Split( new char[] { ',' } );
		FB.AppRequest(Title, null, filter, r, maxRecip, dataMsg, sendMsg, null);
	}
}
