using UnityEngine;

public class Money : MonoBehaviour
{
    public float MoneyNumber;

    void Start()
    {
        MoneyNumber = PlayerPrefs.GetFloat("Money");
    }

    // Prices arrive negative, so a purchase takes them off the saved money.
    public void StartSetMoney(float InNumberMoney)
    {
        MoneyNumber += InNumberMoney;
        PlayerPrefs.SetFloat("Money", MoneyNumber);
    }
}
