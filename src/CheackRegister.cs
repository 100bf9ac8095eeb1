/*
 * Marks the player as registered by writing first-run settings, the typed name and starting money
 * to PlayerPrefs, then restarts the audio and resets the menu panels to their starting layout.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using System.Collections.Generic; //for our List<>

public class CheackRegister : MonoBehaviour {
  public Text NameSet;
  public AudioSource AudioS;
  public GameObject CheackA;
  public GameObject[] Menu;
  /// <summary>
  /// Menu must hold at least four panels; the first is hidden and the other three are shown.
  /// </summary>
  void Start () {
    Menu[0].gameObject.SetActive(false);
    Menu[1].gameObject.SetActive(true);
    Menu[2].gameObject.SetActive(true);
    Menu[3].gameObject.SetActive(true);
  }
  public void RegisterSet(){
    PlayerPrefs.SetString("Amozesh","OkStart");
    // SendMessage runs each method named Start on CheackA's components, so their setup runs again.
    CheackA.SendMessage("Start");
    PlayerPrefs.SetFloat("AudioVolume", 1);
    PlayerPrefs.SetString("Register","OkRegister");
    PlayerPrefs.SetString("Name",NameSet.text);
    PlayerPrefs.SetFloat("Money",5000);


    AudioS.Stop();
    AudioS.Play();
    AudioListener.volume=PlayerPrefs.GetFloat("AudioVolume");
    Start();
  }}
