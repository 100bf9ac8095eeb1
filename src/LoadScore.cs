/*
 * Downloads an '&'-separated list of names and scores, and fills and shows one UIScore row for
 * each pair.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; //for our List<>


public class LoadScore : MonoBehaviour {
	public string URL;
	public string[] InfoScore;
public int NumberUI;


	public UIScore[] UISet;
	IEnumerator LoadScoreManager () {
		NumberUI=0;
		WWW www = new WWW(URL);
		yield return www;
		if(www.error!=null){
			Debug.Log (www.error);
			yield break;
		} 
	
			InfoScore = www.text.Split (new char[] { '&' });
			 // Row i reads entries 2i and 2i+1 because NumberUI grows with i. For "a&10&b&20&" the
			 // split gives five parts, so (5-1)/2 = 2 rows.
			 for ( int i = 0; i < (InfoScore.Length - 1)/2; i++ ) {
				UISet[i].gameObject.SetActive(true);
			 UISet[i].TextScore[0].text=InfoScore[i+NumberUI];
			 UISet[i].TextScore[1].text=InfoScore[(i+1)+NumberUI];
				NumberUI++;
			 }
	}

}
