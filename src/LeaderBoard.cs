/*
 * Loads the app's Facebook scores, sorts them from highest to lowest, downloads each player's
 * picture and fills up to six leaderboard rows. It also keeps the player's best score in step
 * between PlayerPrefs and Facebook. GetScores starts a request only when nothing is cached and no
 * load is in progress. FB_CALLBACK parses the reply and downloadTex fetches the pictures one by
 * one. fillList then draws the rows and clears isLoading. Update slides the board along x, as set
 * by ShowLeaderBoard and HideLeaderBoard.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using Facebook.MiniJSON;
using System;
using System.Collections.Generic;

public class LeaderBoard : MonoBehaviour {
	
	private static LeaderBoard instance;
	
	/// <summary>
	/// Set when a request starts, and cleared by fillList or by a reply with no data. While it is
	/// set, GetScores only slides the board in.
	/// </summary>
	private bool isLoading = false;
	private bool moveRight=false;
	private bool moveLeft=false;
	public GameObject[] entry;
	public GameObject loadingIndicator;
	
	private List<FriendData> friendsData;
	
	/// <summary>
	/// Holds one row's data. The score is kept as a string and parsed with int.Parse when sorting.
	/// </summary>
	class FriendData
	{
		private string friendID;
		private Texture2D friendPhoto;
		private string friendName;
		private string friendScore;
		
		public FriendData()
		{
		}
		
		public void setFriendID(string id)
		{
			this.friendID = id;
		}
		
		public void setFriendPhoto(Texture2D photo)
		{
			this.friendPhoto = photo;
		}
		
		public void setFriendName(string name)
		{
			this.friendName = name;
		}
		public void setFriendScore(string score)
		{
			this.friendScore = score;
		}
		
		public string getFriendID()
		{
			return this.friendID;
		}
		
		public Texture2D getFriendPhoto()
		{
			return this.friendPhoto;
		}
		
		public string getFriendName()
		{
			return this.friendName;
		}
		public string getFriendScore()
		{
			return this.friendScore;
		}
		
	}
	
	public static LeaderBoard Instance {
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
	}
	
	void Start () 
	{
		// Created in Start, so GetScores needs this component's Start to have run first.
		friendsData = new List<FriendData>();
	}
	
	void Update () 
	{
		// Moves one unit per frame. Leftward it stops just below -59 (from -1 it stops at -60);
		// rightward it stops just above -1 (from -60 it stops at 0). Show and Hide set the flags
		// in pairs, so only one direction runs.
		if(moveLeft)
		{
			if(transform.position.x >= -59)
			{
				Vector3 vector = transform.position;
				vector.x--;
				transform.position = vector;
			}
		}
		if(moveRight)
		{
			if(transform.position.x <= -1)
			{
				Vector3 vector = transform.position;
				vector.x++;
				transform.position = vector;
			}
		}
	}
	
	public void HideLeaderBoard()
	{
		moveLeft = true;
		moveRight = false;
	}
	
	public void ShowLeaderBoard()
	{
		moveLeft = false;
		moveRight = true;
	}
	
	public void GetScores()
	{
		if(!isLoading)
		{
			// Cached scores are reused; the list is fetched again only when it is empty, as after
			// a reply with no data.
			if(friendsData.Count == 0)
			{
				isLoading = true;
				loadingIndicator.SetActive(true);
				FB.API(
					"/" + FB.AppId + "/scores",
					HttpMethod.GET,
					FB_CALLBACK
				);
			}else{
				
				fillList();
			}
			
		}else{
			
			ShowLeaderBoard();
			
		}
	}

	/// <summary>
	/// The score list is rebuilt from scratch on each response. A failed request or an answer
	/// without a data array ends the load, so the next call asks again.
	/// </summary>
	private void FB_CALLBACK(FBResult result)
	{
		//czysc stara lsite
		friendsData.Clear();
		var response = result.Error == null ? Json.Deserialize(result.Text) as Dictionary<string,object> : null;
		var scoreList  = response != null && response.ContainsKey("data") ? response["data"] as List<object> : null;
		if(scoreList == null)
		{
			isLoading = false;
			loadingIndicator.SetActive(false);
			return;
		}
		
		for(int i=0;i<scoreList.Count;i++){
			
			var scoreEntry = scoreList[i] as Dictionary<string,object>;
			// Each entry is read as a score plus a user object that holds name and id.
			var score = scoreEntry["score"];
			var user_object = scoreEntry["user"] as Dictionary<string,object>;
			var user_name = user_object["name"];
			var user_id = user_object["id"];
			
			FriendData data = new FriendData();
			data.setFriendID(user_id.ToString());
			data.setFriendName(user_name.ToString());
			data.setFriendScore(score.ToString());
			friendsData.Add(data);
		}		
		
		sortFriendsList();
		// Pictures load in a coroutine, so the rows are filled only after every download has
		// finished.
		StartCoroutine("downloadTex",friendsData);
	}
	
	
	IEnumerator downloadTex(List<FriendData> lista){
		
		foreach (FriendData uData in lista) 
		{
			string id = uData.getFriendID();
			WWW imagereq =new WWW("http://graph.facebook.com/"+id+"/picture");
			
			// Waits for each picture in turn, so n friends mean n sequential requests.
			yield return imagereq;
			
			uData.setFriendPhoto(imagereq.texture);
		}
		
		loadingIndicator.SetActive(false);
		fillList();
	}
	
	public void sortFriendsList()
	{
		// Bubble sort into ascending order by parsed score; Reverse then gives descending order.
		// For scores 5, 9, 2 the passes give 2, 5, 9, and the reverse gives 9, 5, 2. A score that
		// is not an integer string makes int.Parse throw.
		for(int j=0; j<friendsData.Count; j++)
		{
			for(int i=0; i < friendsData.Count-1; i++)
			{
				int scoreA = int.Parse(friendsData[i].getFriendScore());
				int scoreB = int.Parse(friendsData[i+1].getFriendScore());
				if(scoreA > scoreB)
				{
					FriendData temp = friendsData[i+1];
					friendsData[i+1] = friendsData[i];
					friendsData[i] = temp;
				}
			}
		}
		friendsData.Reverse();
	}
	
	public void fillList()
	{
		isLoading = false;
		// All rows are hidden first, then the first min(count, 6) are shown, so entry needs at
		// least that many elements.
		for(int i=0; i<entry.Length;i++)
		{
			entry[i].SetActive(false);
		}
		
		int shownRows = 0;
		if(friendsData.Count <= 6)
		{
			
			shownRows = friendsData.Count;
			
			for(int i=0; i<friendsData.Count;i++)
			{
				entry[i].SetActive(true);
			}
		}else{
			
			shownRows = 6;
			for(int i=0; i<6;i++)
			{
				entry[i].SetActive(true);
			}
		}		
		
		string id = FB.UserId;
		string value = string.Empty;
		// If the user isn't found, myIndex stays -1 and value stays empty, so the parsed score is
		// 0.
		int myIndex = -1;
		int myScore = PlayerPrefs.GetInt("BestScore",0);
		
		for(int i=0;i<friendsData.Count;i++)
		{
			if(friendsData[i].getFriendID().Equals(id)){
				value = friendsData[i].getFriendScore();
				myIndex = i;
				break;
			}
		}
		
		// TryParse leaves 0 when the player is missing or the score is not numeric.
		int postedScore =0;
		int.TryParse(value, out postedScore);
		
		// A higher Facebook score becomes the stored best, but myScore keeps the old value, so the
		// posting branch below is skipped.
		if(postedScore>myScore)
		{
			PlayerPrefs.SetInt("BestScore",postedScore);
		}
		
		// A higher local best is posted and written into the player's row. The list is then
		// re-sorted and the player's index found again. For example, a local 120 over a posted 80
		// moves the row up past anyone scoring between 80 and 120.
		if(myScore > postedScore)
		{
			//Send it to facebook
			FacebookInit.Instance.sendScores(myScore);
			if (myIndex >= 0) friendsData[myIndex].setFriendScore(myScore.ToString());
			sortFriendsList();
			
			for(int i=0;i<friendsData.Count;i++)
			{
				if(friendsData[i].getFriendID().Equals(id))
				{
					value = friendsData[i].getFriendScore();
					myIndex = i;
					break;
				}
			}
			
		}
		
		LeaderBoardEntry script = null;
		// An index below 5, including -1 for a missing player, shows the top rows as they are.
		// Otherwise rows one to five show ranks 1 to 5 and row six shows the player's own rank; at
		// index 8 it reads place 9. An index of 5 or more means at least six entries, so shownRows
		// is 6 in that branch.
		if(myIndex < 5)
		{
			for(int i=0; i<shownRows;i++)
			{
				script = entry[i].GetComponent<LeaderBoardEntry>();
				script.setUserPlace(i+1);
				script.setUserPhoto(friendsData[i].getFriendPhoto());
				script.setUserName(friendsData[i].getFriendName());
				script.setUserScore(friendsData[i].getFriendScore());
			}
		}else{
			for(int i=0; i<(shownRows-1);i++)
			{
				script = entry[i].GetComponent<LeaderBoardEntry>();
				script.setUserPlace(i+1);
				script.setUserPhoto(friendsData[i].getFriendPhoto());
				script.setUserName(friendsData[i].getFriendName());
				script.setUserScore(friendsData[i].getFriendScore());
			}
			
			//wrzucanie na ostatnie miejsce leaderbord'a moj rekord
			script = entry[5].GetComponent<LeaderBoardEntry>();
			script.setUserPlace(myIndex+1);
			script.setUserPhoto(friendsData[myIndex].getFriendPhoto());
			script.setUserName(friendsData[myIndex].getFriendName());
			script.setUserScore(friendsData[myIndex].getFriendScore());
		}
	}
	
}
