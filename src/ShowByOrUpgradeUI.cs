/*
 * Runs a weapon upgrade shop screen. Each gun has three upgrade tracks, coded NGF, SRK and GK, and
 * their levels and price tiers are kept in PlayerPrefs under keys built from the track code and
 * the gun name. Start marks each gun's upgrade button from its saved purchase flag. SetSelectGun
 * records the chosen gun and shows each track's current price, and CheachUI opens that gun's
 * panel, loads its levels into the sliders and sets OkUpgrade from the button sprite. UpgradeGun
 * pays the current price through the Money component, raises the stored level by 0.2, moves the
 * price tier on and refreshes the price text; it needs OkUpgrade and also OkSetUpgrade, which
 * CheackUpgrade sets.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector data: three working levels for whichever gun is selected, plus one price table per gun
/// and track. Each table is indexed by that track's stored tier count, which this class raises from
/// 0 to at most 4, so each table needs at least five entries or the lookups throw
/// IndexOutOfRangeException.
/// </summary>
[System.Serializable]
public class ManageGunUpgrade
{
    /// <summary>
    /// Level of the NGF track for GunSelect, copied from PlayerPrefs by LoadInfoGun and shown on
    /// slider 0; purchases raise it in steps of 0.2.
    /// </summary>
    public float NumberGhodratFire;
    /// <summary>
    /// Level of the SRK track for GunSelect, filled the same way and shown on slider 1.
    /// </summary>
    public float SpeedRealoadKheshab;
    /// <summary>
    /// Level of the GK track for GunSelect, filled the same way and shown on slider 2.
    /// </summary>
    public float GonjayesheKheshab;

    // Ak47
    public float[] MoneyAk47NGF;
    public float[] MoneyAk47SRK;
    public float[] MoneyAk47GK;

    // Uzi
    public float[] MoneyUziNGF;
    public float[] MoneyUziSRK;
    public float[] MoneyUziGK;

    // G3
    public float[] MoneyG3NGF;
    public float[] MoneyG3SRK;
    public float[] MoneyG3GK;

    // Sniper
    public float[] MoneySniperNGF;
    public float[] MoneySniperSRK;
    public float[] MoneySniperGK;

    // Pistol
    public float[] MoneyPistolNGF;
    public float[] MoneyPistolSRK;
    public float[] MoneyPistolGK;

    // Rpg
    public float[] MoneyRpgNGF;
    public float[] MoneyRpgSRK;
    public float[] MoneyRpgGK;
}

/// <summary>
/// Holds the shop's state between UI events: the selected gun name, the two permission flags that
/// UpgradeGun checks, and a one-call flag that carries a successful payment to the level update.
/// Most public methods are meant to be called from UI events in the order select, open panel, check
/// slider, then upgrade.
/// </summary>
public class ShowByOrUpgradeUI : MonoBehaviour {

    /// <summary>
    /// Start gives a gun's button SpritesManage[0] when its purchase flag is saved and
    /// SpritesManage[1] otherwise, so both entries must be assigned.
    /// </summary>
    public Sprite[] SpritesManage;
    /// <summary>
    /// Kept in step by index with ButtonUpgrade and UIGunOff. The object name of UIGun[i] is the
    /// PlayerPrefs key of gun i's purchase flag. Start loops over UIGun.Length, so ButtonUpgrade
    /// must be at least as long.
    /// </summary>
    public Image[] UIGun;
    public Image[] ButtonUpgrade;
    /// <summary>
    /// Order 0, 1, 2 matches NGF, SRK, GK; LoadInfoGun writes the stored levels into these sliders.
    /// </summary>
    public Slider[] SetUISlider;
    public ManageGunUpgrade ManageGun;
    /// <summary>
    /// Set true by CheachUI when the opened gun's button sprite is named atlas8_1, and false when
    /// it is named atlas8_2; UpgradeGun does nothing while it is false.
    /// </summary>
    public bool OkUpgrade;
    /// <summary>
    /// Used both as a switch value and as the suffix of every PlayerPrefs key. Only Ak47, Uzi, G3,
    /// Sniper, Pistol and Rpg match a case. Any other name still forms keys, but it changes no
    /// price text and charges nothing.
    /// </summary>
    public string GunSelect;
    public GameObject[] UIGunOff;
    /// <summary>
    /// Read only in Start. When true, Start opens Ak47 as the default and then clears the flag, so
    /// OnSet has an effect only if it runs before Start.
    /// </summary>
    public bool Set;
    /// <summary>
    /// Price labels in NGF, SRK, GK order, matching the slider order.
    /// </summary>
    public Text[] ShowGheymat;
    /// <summary>
    /// Track code of the last purchase that raised a level; written by UpgradeGun and not read in
    /// this class.
    /// </summary>
    public string UpgradeNameSet;
    /// <summary>
    /// Set by a successful payment inside UpgradeGun and cleared at the end of that same call. It
    /// only carries the payment result from the payment switch to the level and tier update.
    /// </summary>
    public bool StartBy;
    /// <summary>
    /// Supplies MoneyNumber for the affordability test and StartSetMoney for the charge; the price
    /// is passed negated, so a payment lowers the balance.
    /// </summary>
    public Money ManageMoney;
    /// <summary>
    /// Turned on when a price exceeds MoneyNumber; nothing in this class turns it off again.
    /// </summary>
    public GameObject ShowMoneyNo;
    /// <summary>
    /// Sliders read by CheackUpgrade, indexed by the number it is given.
    /// </summary>
    public Slider[] ManageSliderUpgrade;
    /// <summary>
    /// Written only by CheackUpgrade; UpgradeGun needs it together with OkUpgrade.
    /// </summary>
    public bool OkSetUpgrade;
    /// <summary>
    /// Raises Set for Start's default selection. Start runs once per component, so a call after
    /// that does nothing here.
    /// </summary>
    public void OnSet() {
        Set = true;
    }
    public void OffSet() {
        Set = false;
    }
    /// <summary>
    /// Marks every gun's button first and only then opens the default gun, so CheachUI reads the
    /// sprites that match the saved purchases.
    /// </summary>
    void Start () {
        for (int i = 0; i < UIGun.Length; i++)
        {
            // The purchase flag is a string stored under the gun image's object name. Any other
            // stored value, or a missing key, gives the button SpritesManage[1].
            if (PlayerPrefs.GetString(UIGun[i].name) == "KharideShod")
            {
                ButtonUpgrade[i].sprite = SpritesManage[0];
            }
            else {
                ButtonUpgrade[i].sprite = SpritesManage[1];
            }
        }
        // The default selection pairs gun name Ak47 with panel index 0: its prices come from the
        // Ak47 tables and UIGunOff[0] is shown.
        if (Set) {
            SetSelectGun("Ak47");
            // This runs after the loop above assigns the button sprites, so the ownership check
            // in CheachUI sees the saved purchases.
            CheachUI(0);
            Set = false;
        }
	}

    /// <summary>
    /// Builds keys such as "UpgradeNGF" + GunSelect, the same strings that UpgradeGun builds from
    /// "Upgrade" + UpgradeName + GunSelect, so a level raised there shows up here. A gun never
    /// upgraded reads PlayerPrefs' default of 0. GunSelect must already name the right gun, or the
    /// levels of the previous gun are loaded.
    /// </summary>
    public void LoadInfoGun()
    {
        ManageGun.NumberGhodratFire = PlayerPrefs.GetFloat("UpgradeNGF" + GunSelect);
        ManageGun.SpeedRealoadKheshab = PlayerPrefs.GetFloat("UpgradeSRK" + GunSelect);
        ManageGun.GonjayesheKheshab = PlayerPrefs.GetFloat("UpgradeGK" + GunSelect);

        // Slider.value is clamped to each slider's own range, so a stored level outside that range
        // shows at the nearest end of the slider.
        SetUISlider[0].value = ManageGun.NumberGhodratFire;
        SetUISlider[1].value = ManageGun.SpeedRealoadKheshab;
        SetUISlider[2].value = ManageGun.GonjayesheKheshab;
    }

    /// <summary>
    /// For each track, reads the tier count "NumberMoneyUpgrade" + track + gun and uses it as an
    /// index into that gun's price table. Example: a stored 2f becomes the string "2", parses to 2,
    /// and the label shows the third price. The count has to be a whole number, which holds because
    /// UpgradeGun only ever adds 1 to it. An unknown name still sets GunSelect but leaves the
    /// labels as they were.
    /// </summary>
    public void SetSelectGun(string NameGun) {
        GunSelect = NameGun;
        switch (GunSelect)
        {
            case "Ak47":
                // Labels 0, 1 and 2 take the NGF, SRK and GK prices; every gun case below uses the
                // same pattern with its own tables.
                ShowGheymat[0].text = ManageGun.MoneyAk47NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())].ToString();
                ShowGheymat[1].text = ManageGun.MoneyAk47SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())].ToString();
                ShowGheymat[2].text = ManageGun.MoneyAk47GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())].ToString();
                break;

            case "Uzi":
                ShowGheymat[0].text = ManageGun.MoneyUziNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())].ToString();
                ShowGheymat[1].text = ManageGun.MoneyUziSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())].ToString();
                ShowGheymat[2].text = ManageGun.MoneyUziGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())].ToString();
                break;

            case "G3":
                ShowGheymat[0].text = ManageGun.MoneyG3NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())].ToString();
                ShowGheymat[1].text = ManageGun.MoneyG3SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())].ToString();
                ShowGheymat[2].text = ManageGun.MoneyG3GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())].ToString();
                break;

            case "Sniper":
                ShowGheymat[0].text = ManageGun.MoneySniperNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())].ToString();
                ShowGheymat[1].text = ManageGun.MoneySniperSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())].ToString();
                ShowGheymat[2].text = ManageGun.MoneySniperGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())].ToString();
                break;

            case "Pistol":
                ShowGheymat[0].text = ManageGun.MoneyPistolNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())].ToString();
                ShowGheymat[1].text = ManageGun.MoneyPistolSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())].ToString();
                ShowGheymat[2].text = ManageGun.MoneyPistolGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())].ToString();
                break;

            case "Rpg":
                ShowGheymat[0].text = ManageGun.MoneyRpgNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())].ToString();
                ShowGheymat[1].text = ManageGun.MoneyRpgSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())].ToString();
                ShowGheymat[2].text = ManageGun.MoneyRpgGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())].ToString();
                break;
        }
        // Logs the selected gun's NGF tier count after the labels are set.
        Debug.Log(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect));
    }

    /// <summary>
    /// Hides every panel and then shows the one at NumberUI, so exactly that one stays active.
    /// NumberUI must be a valid index into both UIGunOff and ButtonUpgrade. LoadInfoGun uses
    /// GunSelect, so SetSelectGun has to run first, as Start does.
    /// </summary>
    public void CheachUI(int NumberUI)
    {
        for (int i = 0; i < UIGunOff.Length; i++)
        {
            UIGunOff[i].gameObject.SetActive(false);
        }
        UIGunOff[NumberUI].gameObject.SetActive(true);

        // The ownership test compares the current sprite's asset name. A sprite with any other
        // name loads no levels and leaves OkUpgrade at its previous value.
        if (ButtonUpgrade[NumberUI].sprite.name == "atlas8_1")
        {
            OkUpgrade = true;
            LoadInfoGun();
        }

        // LoadInfoGun does not read OkUpgrade, so loading before clearing the flag gives the same
        // result as the other order.
        if (ButtonUpgrade[NumberUI].sprite.name == "atlas8_2")
        {
            LoadInfoGun();
            OkUpgrade = false;
        }
    }

    /// <summary>
    /// Allows a purchase while the slider is below 1. Levels 0, 0.2, 0.4, 0.6 and 0.8 allow it, and
    /// a value of 1 or more blocks it. UpgradeGun never refreshes this flag, so CheackUpgrade has
    /// to run again after each purchase to reflect the new level.
    /// </summary>
    public void CheackUpgrade(int NumberSlider) {
        if (ManageSliderUpgrade[NumberSlider].value < 1)
        {
            OkSetUpgrade = true;
        }
        else {
            OkSetUpgrade = false;
        }
    }

    /// <summary>
    /// UpgradeName is a track code: NGF, SRK or GK. The first switch pays for the selected gun's
    /// track, and the block at the end raises the level and the price tier only if that payment
    /// succeeded.
    /// </summary>
    public void UpgradeGun(string UpgradeName)
    {
        if (OkUpgrade && OkSetUpgrade)
        {
            // Both counters rise before the money test. They therefore also count presses that are
            // refused for lack of money or that carry an unknown UpgradeName.
            PlayerPrefs.SetInt("UpgradeGun", PlayerPrefs.GetInt("UpgradeGun") + 1);
            switch (GunSelect) {
                case "Ak47":
                    PlayerPrefs.SetInt("Ak47Upgrade", PlayerPrefs.GetInt("Ak47Upgrade") + 1);
                    switch (UpgradeName)
                    {
                        case "NGF":
                            // Compares the price at the current tier with the balance; an exactly
                            // equal balance is enough to buy.
                            if (ManageGun.MoneyAk47NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                // Reads the same tier index again; nothing changes it between the
                                // test and the charge.
                                ManageMoney.StartSetMoney(-ManageGun.MoneyAk47NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                // The price is too high: StartBy stays false, so neither the level
                                // nor the tier changes.
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "SRK":
                            if (ManageGun.MoneyAk47SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyAk47SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "GK":
                            if (ManageGun.MoneyAk47GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyAk47GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;
                    }
                    break;

                case "Uzi":
                    // The Uzi branch mirrors the Ak47 branch, using the Uzi tables and the
                    // UziUpgrade counter.
                    PlayerPrefs.SetInt("UziUpgrade", PlayerPrefs.GetInt("UziUpgrade") + 1);
                    switch (UpgradeName)
                    {
                        case "NGF":
                            if (ManageGun.MoneyUziNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyUziNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "SRK":
                            if (ManageGun.MoneyUziSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyUziSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "GK":
                            if (ManageGun.MoneyUziGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyUziGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;
                    }
                    break;

                case "G3":
                    // The G3 branch mirrors the Ak47 branch, using the G3 tables and the G3Upgrade
                    // counter.
                    PlayerPrefs.SetInt("G3Upgrade", PlayerPrefs.GetInt("G3Upgrade") + 1);
                    switch (UpgradeName)
                    {
                        case "NGF":
                            if (ManageGun.MoneyG3NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyG3NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "SRK":
                            if (ManageGun.MoneyG3SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyG3SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "GK":
                            if (ManageGun.MoneyG3GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyG3GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;
                    }
                    break;

                case "Sniper":
                    // The Sniper branch mirrors the Ak47 branch, using the Sniper tables and the
                    // SniperUpgrade counter.
                    PlayerPrefs.SetInt("SniperUpgrade", PlayerPrefs.GetInt("SniperUpgrade") + 1);
                    switch (UpgradeName)
                    {
                        case "NGF":
                            if (ManageGun.MoneySniperNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneySniperNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "SRK":
                            if (ManageGun.MoneySniperSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneySniperSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "GK":
                            if (ManageGun.MoneySniperGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneySniperGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;
                    }
                    break;

                case "Pistol":
                    // The Pistol branch mirrors the Ak47 branch, using the Pistol tables and the
                    // PistolUpgrade counter.
                    PlayerPrefs.SetInt("PistolUpgrade", PlayerPrefs.GetInt("PistolUpgrade") + 1);
                    switch (UpgradeName)
                    {
                        case "NGF":
                            if (ManageGun.MoneyPistolNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyPistolNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "SRK":
                            if (ManageGun.MoneyPistolSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyPistolSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "GK":
                            if (ManageGun.MoneyPistolGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyPistolGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;
                    }
                    break;

                case "Rpg":
                    // The Rpg branch mirrors the Ak47 branch, using the Rpg tables and the
                    // RpgUpgrade counter.
                    PlayerPrefs.SetInt("RpgUpgrade", PlayerPrefs.GetInt("RpgUpgrade") + 1);
                    switch (UpgradeName)
                    {
                        case "NGF":
                            if (ManageGun.MoneyRpgNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyRpgNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeNGF" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "SRK":
                            if (ManageGun.MoneyRpgSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyRpgSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeSRK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;

                        case "GK":
                            if (ManageGun.MoneyRpgGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())] <= ManageMoney.MoneyNumber)
                            {
                                ManageMoney.StartSetMoney(-ManageGun.MoneyRpgGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgradeGK" + GunSelect).ToString())]);
                                StartBy = true;
                            }
                            else
                            {
                                ShowMoneyNo.gameObject.SetActive(true);
                            }
                            break;
                    }
                    break;
            }

            // Runs only after one of the payment branches above has taken the money in this same
            // call.
            if (StartBy) {
                // The test happens before adding, so from 0 the level goes 0.2, 0.4 and onward,
                // and a stored level of 1 still gains a step. When the level is above 1, the
                // payment above has still been taken and only the tier step below can run.
                if (PlayerPrefs.GetFloat("Upgrade" + UpgradeName + GunSelect) <= 1)
                {
                    PlayerPrefs.SetFloat("Upgrade" + UpgradeName + GunSelect, PlayerPrefs.GetFloat("Upgrade" + UpgradeName + GunSelect) + 0.2f);
                    UpgradeNameSet = UpgradeName;
                    // Reloading pushes the new level to the sliders at once; it reads GunSelect,
                    // which this call has not changed.
                    LoadInfoGun();
                }

                // Caps the tier count, which goes 0, 1, 2, 3, 4 and then stops. Example: a count
                // of 3 becomes 4 and the label shows table[4]. Once the count is 4, later
                // purchases keep charging table[4].
                if (PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) < 4)
                {
                    switch (GunSelect)
                    {
                        case "Ak47":
                            switch (UpgradeName)
                            {
                                case "NGF":
                                    // Writes the new tier count and reads it back, so the label
                                    // shows the price of the next purchase rather than the one
                                    // just paid.
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[0].text = ManageGun.MoneyAk47NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "SRK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    // Only the label for the bought track changes; the other two
                                    // still show their own current tiers.
                                    ShowGheymat[1].text = ManageGun.MoneyAk47SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "GK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[2].text = ManageGun.MoneyAk47GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;
                            }
                            break;

                        case "Uzi":
                            switch (UpgradeName)
                            {
                                case "NGF":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    // The Uzi tier step follows the Ak47 pattern: it increments
                                    // the stored count and shows the next Uzi price.
                                    ShowGheymat[0].text = ManageGun.MoneyUziNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "SRK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[1].text = ManageGun.MoneyUziSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "GK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[2].text = ManageGun.MoneyUziGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;
                            }
                            break;

                        case "G3":
                            switch (UpgradeName)
                            {
                                case "NGF":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    // The G3 tier step follows the same pattern with the G3
                                    // tables.
                                    ShowGheymat[0].text = ManageGun.MoneyG3NGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "SRK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[1].text = ManageGun.MoneyG3SRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "GK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[2].text = ManageGun.MoneyG3GK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;
                            }
                            break;

                        case "Sniper":
                            switch (UpgradeName)
                            {
                                case "NGF":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    // The Sniper tier step follows the same pattern with the
                                    // Sniper tables.
                                    ShowGheymat[0].text = ManageGun.MoneySniperNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "SRK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[1].text = ManageGun.MoneySniperSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "GK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[2].text = ManageGun.MoneySniperGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;
                            }
                            break;

                        case "Pistol":
                            switch (UpgradeName)
                            {
                                case "NGF":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    // The Pistol tier step follows the same pattern with the
                                    // Pistol tables.
                                    ShowGheymat[0].text = ManageGun.MoneyPistolNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "SRK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[1].text = ManageGun.MoneyPistolSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "GK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[2].text = ManageGun.MoneyPistolGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;
                            }
                            break;

                        case "Rpg":
                            switch (UpgradeName)
                            {
                                case "NGF":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    // The Rpg tier step follows the same pattern with the Rpg
                                    // tables.
                                    ShowGheymat[0].text = ManageGun.MoneyRpgNGF[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "SRK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[1].text = ManageGun.MoneyRpgSRK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;

                                case "GK":
                                    PlayerPrefs.SetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect,
                                        PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect) + 1);
                                    ShowGheymat[2].text = ManageGun.MoneyRpgGK[int.Parse(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect).ToString())].ToString();
                                    break;
                            }
                            break;
                    }
                    // Logs the tier count after the increment.
                    Debug.Log(PlayerPrefs.GetFloat("NumberMoneyUpgrade" + UpgradeName + GunSelect));
                }

                // Cleared here so the next call starts without a payment result; a refused or
                // unknown purchase never set it.
                StartBy = false;
            }
        }
    }
}
