/*
 * Fills the first two Text elements with random picks from NamePosition and TimeSet. Once started,
 * it fades the texts in one after another, then sends VoidName to TargetFinish.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTypingManage : MonoBehaviour {
	public Text[] TextsToShow;
	public int NumberText;
	public bool OkStart;
	public float Speed;
	public GameObject TargetFinish;
	public string VoidName;
	public string[] NamePosition;
	public string[] TimeSet;
	void Start(){
		 // Random.Range with ints excludes the upper bound, so any index of a non-empty array can
		 // be chosen. TextsToShow needs at least two entries.
		 TextsToShow[0].text=NamePosition[Random.Range(0,NamePosition.Length)];
		 TextsToShow[1].text=TimeSet[Random.Range(0,TimeSet.Length)];
	}
	void OkStartScript () {
		OkStart=true;
	}
	void NoStartScript () {
		OkStart=false;
	}
	void Update () {
		if(OkStart){
			if(TextsToShow[NumberText].color.a<0.95){
				TextsToShow[NumberText].color+= new Color(0,0,0,Time.deltaTime*Speed);
			}else if(NumberText== TextsToShow.Length-1) {
				if(TargetFinish){
					TargetFinish.SendMessage(VoidName);
				}
				OkStart=false;
			}
			else{
			NumberText++;
		}
	}
}
}
