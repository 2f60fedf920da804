/*
 * Spawns a lava ball at pos every three seconds without end: Start starts lavatimer, which calls
 * creatlava, which spawns a ball and restarts the timer through caltlava.
 */
using UnityEngine;
using System.Collections;
public class adlava : MonoBehaviour {
	public GameObject lavabal;
	public GameObject pos;

	// Use this for initialization
	void Start () {
		StartCoroutine (lavatimer ());
	}
	

	
	public void caltlava(){
		StartCoroutine (lavatimer ());

	}
	public void creatlava(){
		Instantiate(lavabal,  pos.transform.position, Quaternion.identity);

		caltlava ();

	}
	
	IEnumerator lavatimer() {
		yield return new WaitForSeconds(3);

		
		creatlava();
		

		
	}
	
}
