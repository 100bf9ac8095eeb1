/*
 * Applies a one-time UI swap. An instance with OkStart sets the shared static flag; the first
 * Seter call on an instance with OkStart1 then shows TrueObj, hides FalseObj and clears the flag.
 */
using UnityEngine;

public class SetUILevel: MonoBehaviour{
	public static bool OkSetUI;
	public bool OkStart;
	public bool OkStart1;
	public GameObject[] TrueObj;
	public GameObject[] FalseObj;
      void Start(){
		if(OkStart){
			OkSetUI=true;
		} 
	}
	public void Seter(){
		if(OkStart1 && OkSetUI == true){
			for (int i=0; i < TrueObj.Length; i++) {
				TrueObj [i].gameObject.SetActive (true);
			}
			for (int i1=0; i1 < FalseObj.Length; i1++) {
				FalseObj [i1].gameObject.SetActive (false);
			}
    	    OkSetUI=false;
		}
	}

}
