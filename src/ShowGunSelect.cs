/*
 * Builds the selected-gun display: hides gun images, grants two starter guns once, then shows an
 * image and a UI slot for each selected gun before calling SetUI.Seter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGunSelect : MonoBehaviour
{
    public Image[] UiSpriteGun;
    public GameObject[] UI;
    public int NumberIcon;
    public Sprite[] SetSpriteShowUI;
    public Image[] Gun1; 
    public Image[] Gun2;
    public SetUILevel SetUI;
    public void Start()
    {
        // Gun2 must be at least as long as Gun1.
        for (int i = 0; i < Gun1.Length; i++)
        {
            Gun1[i].gameObject.SetActive(false);
            Gun2[i].gameObject.SetActive(false);
        }

        // On first run only, marks both starter guns selected and adds 2 to the stored gun count.
        if (PlayerPrefs.GetString("Ak47") != "KharideShod")
        {
            PlayerPrefs.SetString("SelectAk47", "SelectToGame");
            PlayerPrefs.SetString("SelectPistol", "SelectToGame");
            PlayerPrefs.SetInt("NumberGun", PlayerPrefs.GetInt("NumberGun") + 2);
        }

        PlayerPrefs.SetString("Ak47", "KharideShod");
        PlayerPrefs.SetString("Pistol", "KharideShod");

        NumberIcon = 0;
        for (int i = 0; i < UiSpriteGun.Length; i++)
        {
            if (PlayerPrefs.GetString("Select" + UiSpriteGun[i].name) == "SelectToGame")
            {
                // The first selected gun shows its Gun1 image and later ones show Gun2; UI needs a
                // slot for each selected gun.
                if (NumberIcon == 0)
                {
                   Gun1[i].gameObject.SetActive(true);
                }
                else
                {
                    Gun2[i].gameObject.SetActive(true);
                }
                UI[NumberIcon].gameObject.SetActive(true);
                NumberIcon++;
            }
        }

        SetUI.Seter();
    }
}
