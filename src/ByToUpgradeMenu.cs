/*
 * When this object's Image shows one specific sprite, activates a target, calls a named method on
 * it with a gun name, and swaps menus.
 */
using UnityEngine;

public class ByToUpgradeMenu : MonoBehaviour
{
public string NameGun;
public GameObject Target;
public string VoidCall;
public GameObject[] TargetMenuHide;
public GameObject TargetMenuShow;
public void CheackUI()
    {
        if (GetComponent<UnityEngine.UI.Image>().sprite.name == "atlas8_1")
        {
            Target.gameObject.SetActive(true);
            Target.SendMessage(VoidCall, NameGun);
            for (int i = 0; i < TargetMenuHide.Length; i++)
            {
                TargetMenuHide[i].gameObject.SetActive(false);
            }

            // The show target is optional; leaving it unassigned skips this.
            if (TargetMenuShow)
            {
                TargetMenuShow.gameObject.SetActive(true);
            }
        }
    }
}
