/*
 * Loops a material through three textures: t1 for 3 seconds, then t2 and t3 for 0.5 seconds each.
 * The 4-second cycle is started once in Start.
 */
using UnityEngine;
using System.Collections;

public class UstaScript : MonoBehaviour 
{
	public MeshRenderer myMeshRenderer;
	public Texture t1;
	public Texture t2;
	public Texture t3;
	
	
	void Start () 
	{
		StartCoroutine("usta");
	}

	 IEnumerator usta()
	 {
	 while(true)
	 {
	   myMeshRenderer.material.mainTexture =t1;
	   yield return new WaitForSeconds(3);
	 	myMeshRenderer.material.mainTexture =t2;
		yield return new WaitForSeconds(0.5f);
		myMeshRenderer.material.mainTexture =t3;
		yield return new WaitForSeconds(0.5f);
	 }
	 }
}
