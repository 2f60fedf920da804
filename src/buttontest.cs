/*
 * While the pointer is held, vvv steps by one each frame, sweeping between 0 and 100 and logging
 * each value; cnt starts the sweep and cntaaa stops it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class buttontest : MonoBehaviour {
	
	public int vvv;
	
	
	private bool isPointerDown;
	private bool lemit;
	
	void Update()
	{
		if(isPointerDown)
		{
			if(lemit){
				vvv++;
				if (vvv >= 100){
					lemit=false;
				}
			}else{
				vvv--;
				if (vvv <= 0){
					lemit=true;
				}
			}
			Debug.Log(vvv);
		}
	}
	public void cnt(){
		isPointerDown=true;
		Debug.Log("isPointerDown"+isPointerDown);
	}
	public void cntaaa(){
		isPointerDown=false;
		Debug.Log("isPointerDown"+isPointerDown);
	}
}
