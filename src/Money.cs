using UnityEngine;

public class Money : MonoBehaviour
{
    public float MoneyNumber;

    // Registration, sign-in and other Money objects change the saved money: follow it.
    void Update()
    {
        MoneyNumber = PlayerPrefs.GetFloat("Money");
    }

    // Prices arrive negative, so a purchase takes them off the saved money.
    public void StartSetMoney(float InNumberMoney)
    {
        MoneyNumber = PlayerPrefs.GetFloat("Money") + InNumberMoney;
        PlayerPrefs.SetFloat("Money", MoneyNumber);
    }
}
