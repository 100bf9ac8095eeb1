/*
 * Adds points to the locally stored score, passes the total to a bazibazz component by message,
 * and posts it to a server. Until a server reply confirms the player's name, totals go to URLI
 * through SetScoreManager. Once the per-name "SetScore" key holds "OkSet", later totals go to URL
 * instead.
 */
using UnityEngine;
using System.Collections;

public class UpdateScore : MonoBehaviour {
	
	public string URL;
	public string URLI;
	public string[] InfoScore;
	public bazibazz SetScore;

    IEnumerator UpdateScoreManager(float NumberScore){
		// The flag key is "SetScore" plus the stored name, so each name is tracked separately.
		if (PlayerPrefs.GetString ("SetScore" + PlayerPrefs.GetString ("Name")) == "OkSet"){
			//============Update Score============//
			PlayerPrefs.SetFloat ("Score", PlayerPrefs.GetFloat ("Score") + NumberScore);
			//=====================================//
			SetScore.SendMessage ("SetScore", int.Parse (PlayerPrefs.GetFloat ("Score").ToString ()));
			SetScore.SendMessage ("SubmitLeaderBoardScore");
			WWWForm FormUpdateScore = new WWWForm ();
			FormUpdateScore.AddField ("UserName", PlayerPrefs.GetString ("Name"));
			// The running total is sent, not the increment: a stored 120 plus 30 posts "150".
			FormUpdateScore.AddField ("Score", PlayerPrefs.GetFloat ("Score").ToString ());
			WWW SendFormUpdateScore = new WWW (URL, FormUpdateScore);
			yield return SendFormUpdateScore;
			if (SendFormUpdateScore.error != null) {
				Debug.Log (SendFormUpdateScore.error);
			}
		} else {
			//============Update Score============//
			PlayerPrefs.SetFloat("Score",PlayerPrefs.GetFloat("Score")+NumberScore);
			//=====================================//
			SetScore.SendMessage ("SetScore", int.Parse (PlayerPrefs.GetFloat ("Score").ToString ()));
			SetScore.SendMessage ("SubmitLeaderBoardScore");
			StartCoroutine (SetScoreManager (PlayerPrefs.GetFloat ("Score")));
		}
}

	//============Set Score============
IEnumerator SetScoreManager(float NumberScore){
	// Stores the given value again; from UpdateScoreManager this equals the stored total.
	PlayerPrefs.SetFloat ("Score", NumberScore);
	WWWForm FormUpdateScore = new WWWForm();
	FormUpdateScore.AddField ("UserName", PlayerPrefs.GetString ("Name"));
	FormUpdateScore.AddField ("Score", NumberScore.ToString ());
	WWW SendFormUpdateScore = new WWW (URLI, FormUpdateScore);
	yield return SendFormUpdateScore;
	if (SendFormUpdateScore.error != null) {
			Debug.Log (SendFormUpdateScore.error);
	} else {
	//========Split text========
		InfoScore = SendFormUpdateScore.text.Split (new char[] { '&' });
		// The reply is split on '&' and its second field must equal the stored name; for example,
		// a reply of "x&name" marks "name" as set.
		if (InfoScore [1] == PlayerPrefs.GetString ("Name")) {
			//========Debug test========
		Debug.Log (InfoScore [1] + "/" + PlayerPrefs.GetString ("Name") + "/" + Fa.faConvert (PlayerPrefs.GetString ("Name")));
       PlayerPrefs.SetString ("SetScore" + PlayerPrefs.GetString ("Name"), "OkSet");
		}
	}

}
void Update(){

}
}
