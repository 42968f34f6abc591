/*
 * Hides the leaderboard 0.1 seconds after a click on this object or an Escape press.
 */
using UnityEngine;
using System.Collections;

public class BackClick : MonoBehaviour {

	/// <summary>
	/// Unity calls this only when the mouse is pressed and released over this object's collider.
	/// </summary>
	void OnMouseUpAsButton()
	{
		StartCoroutine ("hideLeaderboard");
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			StartCoroutine ("hideLeaderboard");
		}
	}

	IEnumerator hideLeaderboard()
	{
		yield return new WaitForSeconds (0.1f);

		LeaderBoard.Instance.HideLeaderBoard();

		StopCoroutine ("hideLeaderboard");
	}
}
