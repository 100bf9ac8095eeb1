/*
 * Throws a grenade clone upward from a spawn point and sets the camera's follow speed to zero.
 * After one second it ramps the speed back up and aims the camera at a zoom-dependent point.
 */
using UnityEngine;
using UnityEngine.UI;

public class Grenade : MonoBehaviour {

	public GameObject MakanGreande;
	public Rigidbody GrenadeObject;
	public float GhodratPartab = 28000;
	public GameObject[] MakanLookAtCharacter;
	public CameraManagers CameraLookAt;
	public Gun Zoom;
	public  bool OkLook;
	public float StartLook;


	void GreandeStart()
	{
		Rigidbody clone  ;
		clone = Instantiate (GrenadeObject, MakanGreande.transform.position, MakanGreande.transform.rotation);
		// The force scales with fixedDeltaTime, so 28000 × 0.02 gives 560 along the spawn point's
		// up.
		clone.AddForceAtPosition(MakanGreande.transform.up*GhodratPartab*Time.fixedDeltaTime,MakanGreande.transform.position);
		OkLook = true;
		CameraLookAt.Speed = 0;
	}
	void Update()
	{ 
		if(OkLook)
		{
			StartLook += Time.deltaTime;
			if(StartLook > 1)
			{
				CameraLookAt.Speed += 10*Time.deltaTime;
				CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed,0,20);
				if(Zoom.OkZoom)
				{CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];}
			else
				{CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];}
				// The clamp holds Speed at exactly 20, so this equality ends the look and resets
				// the timer for the next throw.
				if(CameraLookAt.Speed == 20)
				{
					OkLook = false;
					StartLook = 0 ;
				}
			}
		}
	}
	void EndGreande()
	{
		GetComponent<Animator>().SetInteger("Olaviyat",0);
	}
}
