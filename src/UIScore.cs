/*
 * One score row: TextScore[0] takes the name, TextScore[1] the score, and Setr the picture.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScore : MonoBehaviour {
public Text[] TextScore;
public Image Setr;
}
