/*
 * Animates a TextMesh from Loading to Loading..., adding one dot every 0.3 seconds for a
 * 1.2-second cycle, while the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class LoadingAnim : MonoBehaviour {
	
	public TextMesh text;
	
	public LoadingAnim () {
	}
	
	void OnEnable(){
		// Restarts on each enable, so the text begins again without dots.
		StartCoroutine("anim");
	}
	
	void OnDisable()
	{
		StopCoroutine("anim");
	}
	
	IEnumerator anim(){
		while(true)
		{
			text.text = "Loading";
			yield return new WaitForSeconds(0.3f);
			text.text = "Loading.";
			yield return new WaitForSeconds(0.3f);
			text.text = "Loading..";
			yield return new WaitForSeconds(0.3f);
			text.text = "Loading...";
			yield return new WaitForSeconds(0.3f);
		}
	}	
	
}
