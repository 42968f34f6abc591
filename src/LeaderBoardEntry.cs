/*
 * Displays one leaderboard row. It writes place, name and score into TextMesh components and the
 * photo into a SpriteRenderer on the linked objects.
 */
using UnityEngine;

public class LeaderBoardEntry : MonoBehaviour {

	//place
	public GameObject userPlace;
	
	//photo
	public GameObject userPhoto;
	
	//name
	public GameObject userName;
	
	//scores
	public GameObject userScores;
	
	public LeaderBoardEntry()
	{
	}
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void setUserPhoto(Texture2D tex){
		// The sprite covers the whole texture with a centred pivot. tex must not be null, because
		// its width and height are read.
		Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width,tex.height),new Vector2(0.5f, 0.5f));
		userPhoto.GetComponent<SpriteRenderer>().sprite = sprite;
	}
	
	public void setUserName(string name)
	{
		userName.GetComponent<TextMesh>().text = name;
	}
	
	public void setUserScore(string scores)
	{
		userScores.GetComponent<TextMesh>().text = scores;
	}
	
	public void setUserPlace(int place)
	{
		// Formats the rank with a trailing dot, so 3 becomes "3.".
		string stxt=place.ToString()+"."; 
		userPlace.GetComponent<TextMesh>().text = stxt;
	}
}
