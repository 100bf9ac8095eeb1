/*
 * Toggles whether a bought gun is taken into the game. CheackUiSprite forwards the gun name to
 * Target only when the image shows one of two sprite names. SelectAndDeSelect flips the
 * "Select<name>" key and keeps the saved count "NumberGun" between one and two. It then refreshes
 * the menu by re-running its Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class SelectOrDeSelect : MonoBehaviour
{

    public Image CheackUI;

    public GameObject Target;

    public GameObject RefreshMenuGun;

    public void CheackUiSprite(string InResNameGun)
    {
        if (CheackUI.sprite.name == "atlas8_0" || CheackUI.sprite.name == "atlas9_0")
        {
            Target.SendMessage("SelectAndDeSelect", InResNameGun);
        }
    }

    public void SelectAndDeSelect(string InResNameGun)
    {
        if (PlayerPrefs.GetString("Select" + InResNameGun) == "SelectToGame")
        {
            // Deselecting is refused when it would leave no gun selected, so with NumberGun at 1
            // the last selection stays.
            if (PlayerPrefs.GetInt("NumberGun") > 1)
            {
                PlayerPrefs.SetInt("NumberGun", PlayerPrefs.GetInt("NumberGun") - 1);

                PlayerPrefs.SetString("Select" + InResNameGun, string.Empty);

                RefreshMenuGun.SendMessage("Start");

                Debug.Log(PlayerPrefs.GetInt("NumberGun"));
            }
        }
        else
        {
            // Selecting is refused once two guns are chosen. An unset count reads as 0, so the
            // first two selections succeed.
            if (PlayerPrefs.GetInt("NumberGun") < 2)
            {
                Debug.Log(PlayerPrefs.GetInt("NumberGun"));

                PlayerPrefs.SetInt("NumberGun", PlayerPrefs.GetInt("NumberGun") + 1);

                PlayerPrefs.SetString("Select" + InResNameGun, "SelectToGame");

                RefreshMenuGun.SendMessage("Start");
            }
        }
        
    }

}
