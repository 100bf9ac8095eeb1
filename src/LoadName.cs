using UnityEngine;
using UnityEngine.UI;

public class LoadName : MonoBehaviour {
public Text ShowName;
	// Use this for initialization
	void Start () {
		// Shows an empty string when no Name has been stored yet.
		ShowName.text=PlayerPrefs.GetString("Name");
	}
	

}
