/*
 * Returns to scene 0 on tap or on Escape; Escape while already in scene 0 quits the application
 * instead.
 */
using UnityEngine;

public class MSGExitScript : MonoBehaviour {

	void Start () 
	{
		
	}
	
	void OnMouseUpAsButton()
	{
		Application.LoadLevel(0);
	}
	
	void Update () 
	{
	    if (Input.GetKeyDown(KeyCode.Escape)) 
		{
	        if (Application.loadedLevel == 0) 
			{
	            Application.Quit();
	        } 
			else 
			{
	            Application.LoadLevel(0);
	        }
	    }
	}
}
