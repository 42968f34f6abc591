/*
 * Loops a material between two textures, t1 for 3 seconds and then t2 for 0.5 seconds. The
 * 3.5-second cycle is started once in Start.
 */
using UnityEngine;
using System.Collections;

public class OczyScript : MonoBehaviour 
{
	public MeshRenderer myMeshRenderer;
	public Texture t1;
	public Texture t2;
	
	
	void Start () 
	{
		StartCoroutine("oczy");
	}

	 IEnumerator oczy()
	 {
	 while(true)
	 {
	   myMeshRenderer.material.mainTexture =t1;
	   yield return new WaitForSeconds(3);
	 	myMeshRenderer.material.mainTexture =t2;
		yield return new WaitForSeconds(0.5f);
	 }
	 }
}
