/*
 * Holds the images that LevelManager indexes 0 to 3 for a level button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageButtonUI : MonoBehaviour
{

    public Image[] UIButton;

}
