/*
 * Rebuilds the gun shop buttons from PlayerPrefs. The three arrays are parallel, so index a in
 * UIsGunBy and UIGunSelect belongs to UIGun[a], and both must be at least as long as UIGun. BuyGun
 * and SelectOrDeSelect re-run Start by message after changing the saved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ByGunOrSelect : MonoBehaviour
{

    public Sprite[] SpritesManage;

    public Image[] UIGun;

    public GameObject[] UIsGunBy;

    public GameObject[] UIGunSelect;

    void Start()
    {
        for (int a = 0; a < UIGun.Length; a++)
        {
            // The key is the image's object name, which is the same key BuyGun writes
            // "KharideShod" under when a gun is bought.
            if (PlayerPrefs.GetString(UIGun[a].name) == "KharideShod")
            {
                UIsGunBy[a].gameObject.SetActive(true);
                UIGunSelect[a].gameObject.SetActive(true);

                UIsGunBy[a].GetComponent<Image>().sprite = SpritesManage[1];
                UIGunSelect[a].GetComponent<Image>().sprite = SpritesManage[2];

            }
            else
            {
                UIsGunBy[a].gameObject.SetActive(true);
                UIGunSelect[a].gameObject.SetActive(false);
            }
        }

        // This second pass runs after the ownership pass so the selected sprite overrides the
        // owned one. It reads the "Select"-prefixed key that SelectOrDeSelect toggles.
        for (int a = 0; a < UIGun.Length; a++)
        {
            if (PlayerPrefs.GetString("Select" + UIGun[a].name) == "SelectToGame")
            {
                Debug.Log(UIGun[a].name);

                UIGunSelect[a].GetComponent<Image>().sprite = SpritesManage[3];
            }
        }

    }
}
