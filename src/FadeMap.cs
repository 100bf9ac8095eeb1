/*
 * Fades a full-screen image's alpha once OkStartScript runs, and passes the OkStart message on to
 * TimerOkStart. During a fade-out it brings the player, camera and enemy spawner online, then
 * destroys the image.
 */
using UnityEngine;

public class FadeMap : MonoBehaviour {
	public UnityEngine.UI.Image FadeOrOutFade;
	public bool OkStart;
	public bool FadeOutFade;
	public float Speed;
	public GameObject Player;
	public CameraManagers Cam;
	public GameObject CreateEnemy;
	public GameObject TimerOkStart;
	void OkStartScript () {
		if(TimerOkStart){
			TimerOkStart.SendMessage("OkStart");
		}
		OkStart=true;
	}
	void NoStartScript () {
		OkStart=false;
	}
	void Update () {
		if(OkStart){
			if(FadeOutFade == true ){
				FadeOrOutFade.color -= new Color(0,0,0,Time.deltaTime*Speed);
				// This block runs on every frame while alpha is below 0.95, so the player, camera
				// and OkStartScript message are applied again each frame.
				if(FadeOrOutFade.color.a<0.95f && Player){
					Player.gameObject.SetActive (true);
					Cam.enabled = true;
					CreateEnemy.gameObject.SendMessage ("OkStartScript");
				}
				if(FadeOrOutFade.color.a<0.05){
					if(Player){
						Player.gameObject.SetActive (true);
					}
					Destroy(FadeOrOutFade.gameObject);
				}
			}
			else{
				FadeOrOutFade.color += new Color(0,0,0,Time.deltaTime*Speed);
			}
		}
	}
}
