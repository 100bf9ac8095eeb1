/*
 * Handles a single gun purchase. UI callbacks first store the gun name and price, then GunBuy
 * checks the price against the saved "Money" value. On success it marks the gun as bought in
 * PlayerPrefs, charges through the Money object and refreshes the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyGun : MonoBehaviour
{

    public string NameGun;

    public GameObject TargetRefreshMenu;

    public GameObject MenuBuy;

    public float MoneyMeghdarSet;

    public GameObject Money;

    public GameObject ShowMoneyNo;

    public Text ShowMoney;

    public void ResNameGun(string InResNameGun)
    {
        NameGun = InResNameGun;
    }

    public void MoneyMeghdar(float InNumberMoney)
    {
        MoneyMeghdarSet = InNumberMoney;
        // The price is stored with its sign, but only its absolute value is shown, so -500
        // displays as "$500".
        ShowMoney.text = "$" + Mathf.Abs(InNumberMoney);
    }

    public void GunBuy()
    {
        // Only the price's magnitude is compared with the saved money. For example, a price of
        // -500 against a balance of 300 fails and opens the not-enough-money panel.
        if (NameGun != string.Empty && Mathf.Abs(MoneyMeghdarSet) <= PlayerPrefs.GetFloat("Money"))
        {
            PlayerPrefs.SetInt("GunBy", PlayerPrefs.GetInt("GunBy") + 1);

            // ByGunOrSelect reads this same key, the gun image's object name, to decide whether
            // the gun shows as owned.
            PlayerPrefs.SetString(NameGun, "KharideShod");

            Money.SendMessage("StartSetMoney", MoneyMeghdarSet);

            // SendMessage also reaches a private Start, so this rebuilds the gun menu from the
            // updated PlayerPrefs.
            TargetRefreshMenu.SendMessage("Start");
            MenuBuy.gameObject.SetActive(false);

        }
        else
        {
            MenuBuy.gameObject.SetActive(false);
            ShowMoneyNo.gameObject.SetActive(true);
        }

    }
}
