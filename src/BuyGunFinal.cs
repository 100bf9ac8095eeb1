/*
 * Picks which follow-up UI to show from the sprite currently on the gun image. One sprite name
 * opens Target with a single preview image, and the other turns on the first of two panels and
 * re-initialises it by message.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyGunFinal : MonoBehaviour
{

    public Image UIGun;

    public GameObject Target;

    public GameObject[] ImageShowGuns;

    public GameObject ImageShowGun;

    public GameObject[] TargetShowUI;


    public void CheackGunUI()
    {
        if (UIGun.sprite.name == "atlas8_1")
        {
            Target.gameObject.SetActive(true);

            // Every preview is hidden before ImageShowGun is shown, so the chosen one stays
            // visible even if it is also in ImageShowGuns.
            for (int a = 0; a < ImageShowGuns.Length; a++)
            {
                ImageShowGuns[a].gameObject.SetActive(false);
            }

            ImageShowGun.gameObject.SetActive(true);

        }

        // Any sprite name other than the two checked does nothing.
        if (UIGun.sprite.name == "atlas8_2")
        {
            TargetShowUI[0].gameObject.SetActive(true);
            TargetShowUI[0].SendMessage("OnSet");
            TargetShowUI[0].SendMessage("Start");

            TargetShowUI[1].gameObject.SetActive(false);
        }
    }
}
