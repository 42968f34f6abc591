/*
 * Shows the text of a TextAsset as a scrolling label that creeps downward by itself. A full-width
 * button along the bottom returns to scene 0.
 */
using UnityEngine;

public class AboutUS : MonoBehaviour {

	public GUIStyle GUIStyle4Lavel;
	public TextAsset asset;
	private string assetsText;
	TextMesh tekst;
	public Vector2 scrollPosition = Vector2.zero;
	// Use this for initialization
	void Start () 
	{
	}
	void OnGUI()
	{
		if (asset != null)
        {
			GUIContent gcont = new GUIContent(asset.text);
            // The measured height of the wrapped text sets both the scroll view's content rect and
            // the label's height, so the whole text can be scrolled.
            float txt_height = GUIStyle4Lavel.CalcHeight(gcont, Screen.width-40);
			
			//allow for scrolling
			scrollPosition = GUI.BeginScrollView(
				new Rect(0+10, 0, Screen.width, Screen.height-40), scrollPosition, new Rect(0+10, 0, Screen.width-20, txt_height), GUIStyle.none, GUIStyle.none
			);
			//to czyta asset o nazwie 'asset', daltego nie itubie definiowac trzeRection.
			GUI.Label(new Rect(0+10,10,Screen.width-20,txt_height), asset.text,GUIStyle4Lavel);
			GUI.EndScrollView();
		}
		
		
		if (GUI.Button(new Rect(0, Screen.height-40, Screen.width, 40), "Main Menu"))
		{
			Application.LoadLevel(0);
		}
	}
	
	void Update () 
	{
		// Hides the ad banner on every frame while this screen is up.
		GoogleMobileAdsDemoScript.Instance.HideBanner();
		
		// Advances the scroll offset by 10 pixels per second, independent of frame rate.
		scrollPosition.y += 10*Time.deltaTime;
		
	}
}
