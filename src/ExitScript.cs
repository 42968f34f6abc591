/*
 * Handles the Escape key according to the flags set on the object. From the main menu it quits,
 * from a chooser menu it loads scene 0, and from a gameplay scene it loads that game's chooser
 * scene.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {
	
	public bool mainMenu;
	public bool chooserMenu;
	public bool gamePlay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(mainMenu){
				Application.Quit();
			}
			if(chooserMenu){
				Application.LoadLevel(0);
			}

			if(gamePlay){
				// Gameplay scenes come in blocks of five, and each block maps to chooser scene 1
				// to 5. For example, scene 13 loads scene 2, and scenes outside 6 to 30 do
				// nothing.
				int lvl = Application.loadedLevel;
				if(lvl>=6 && lvl <=10){
					//poker
					Application.LoadLevel(1);
				}
				if(lvl>=11 && lvl <=15){
					//wedka
					Application.LoadLevel(2);
				}
				if(lvl>=16 && lvl <=20){
					//atak
					Application.LoadLevel(3);
				}
				if(lvl>=21 && lvl <=25){
					//jajo
					Application.LoadLevel(4);
				}
				if(lvl>=26 && lvl <=30){
					//kosc
					Application.LoadLevel(5);
				}
				
			}
		}
	}
}
