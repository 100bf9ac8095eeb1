/*
 * Checks the shop and selection components that read and write the saved preferences: money, gun
 * buying and listing, gun upgrades, the choice of guns carried, one-time level setup, and
 * characters. Helpers build each screen by hand with sprites that carry only a name, because the
 * components and these tests tell states apart by sprite name. Most tests first save a starting
 * state and let one step run so the components start and read it. They then call the button
 * methods directly and check both the saved keys and which objects are shown or hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// A sprite with nothing but a name is enough for code and asserts that compare sprite names.
    /// </summary>
    static Sprite Named(string name) { return new Sprite { name = name }; }

    static Money MakeMoney(float amount)
    {
        // The amount is saved before the Money object exists, so it is what that object reads when
        // it starts.
        PlayerPrefs.SetFloat("Money", amount);
        return Make<Money>("Money");
    }

    // The gun shop's list: one gun image, buy button and select button per gun.
    static ByGunOrSelect GunList()
    {
        var list = Make<ByGunOrSelect>("GunList");
        // Order matters: an owned gun's buy image is expected to become the second sprite, and a
        // selected gun's select image the fourth.
        list.SpritesManage = new[] { Named("s0"), Named("owned"), Named("select"), Named("selected") };
        list.UIGun = new Image[Scenes.Guns.Length];
        list.UIsGunBy = new GameObject[Scenes.Guns.Length];
        list.UIGunSelect = new GameObject[Scenes.Guns.Length];
        // Index i holds the objects for Scenes.Guns[i]; in these tests Ak47 is at index 0 and Uzi
        // at index 1.
        for (int i = 0; i < Scenes.Guns.Length; i++)
        {
            list.UIGun[i] = Make<Image>(Scenes.Guns[i]);
            list.UIsGunBy[i] = Make<Image>("Buy" + Scenes.Guns[i]).gameObject;
            list.UIGunSelect[i] = Make<Image>("Select" + Scenes.Guns[i]).gameObject;
        }
        return list;
    }

    // The upgrade screen, every price list 100, 200, 300, 400, 500.
    static ShowByOrUpgradeUI UpgradeScreen(Money money)
    {
        var screen = Make<ShowByOrUpgradeUI>("Upgrade");
        screen.SpritesManage = new[] { Named("atlas8_1"), Named("atlas8_2") };
        screen.UIGun = new Image[Scenes.Guns.Length];
        screen.ButtonUpgrade = new Image[Scenes.Guns.Length];
        screen.UIGunOff = new GameObject[Scenes.Guns.Length];
        for (int i = 0; i < Scenes.Guns.Length; i++)
        {
            screen.UIGun[i] = Make<Image>(Scenes.Guns[i]);
            screen.ButtonUpgrade[i] = Make<Image>();
            // Every upgrade button starts on the second sprite; an owned gun's button is expected
            // to switch to the first, as the shop test checks for Ak47.
            screen.ButtonUpgrade[i].sprite = screen.SpritesManage[1];
            screen.UIGunOff[i] = new GameObject("Panel" + Scenes.Guns[i]);
        }
        screen.SetUISlider = new[] { Make<Slider>(), Make<Slider>(), Make<Slider>() };
        // Both fields share the same three sliders, so a value set through either one is read
        // through the other.
        screen.ManageSliderUpgrade = screen.SetUISlider;
        screen.ShowGheymat = new[] { Make<Text>(), Make<Text>(), Make<Text>() };
        screen.ManageGun = new ManageGunUpgrade();
        // Reflection gives every public float[] field of ManageGunUpgrade its own copy of 100 to
        // 500, so whichever list a gun and upgrade read, the first step costs 100 and the next
        // 200.
        foreach (var field in typeof(ManageGunUpgrade).GetFields())
            if (field.FieldType == typeof(float[])) field.SetValue(screen.ManageGun, new float[] { 100, 200, 300, 400, 500 });
        screen.ManageMoney = money;
        screen.ShowMoneyNo = new GameObject("NoMoney");
        // Hidden at first so a refused payment can be seen turning it on.
        screen.ShowMoneyNo.SetActive(false);
        return screen;
    }

    // Registration saves 5000 after the Money objects of the screen have started; two of them share it.
    [Fact]
    public void MoneyFollowsTheSavedAmountAndTakesPayments()
    {
        // Two Money objects both start at 700, then the saved amount changes under them.
        var money = MakeMoney(700);
        var other = Make<Money>("OtherMoney");
        Run(1);
        Assert.Equal(700, money.MoneyNumber);
        Scenes.BuildMenu().Register.RegisterSet();
        Run(1);
        // After one step the shown amount follows the saved 5000.
        Assert.Equal(5000, money.MoneyNumber);
        money.StartSetMoney(-1500);
        other.StartSetMoney(-200);
        // Payments write the saved amount at once through either object: 5000 - 1500 - 200 = 3300,
        // while MoneyNumber only catches up after the next step.
        Assert.Equal(3300, PlayerPrefs.GetFloat("Money"));
        Run(1);
        Assert.Equal(3300, money.MoneyNumber);
    }

    [Fact]
    public void BuyGunPaysSavesTheGunAndRefreshesTheList()
    {
        var money = MakeMoney(5000);
        var list = GunList();
        var buy = Make<BuyGun>("Buy");
        buy.Money = money.gameObject;
        buy.TargetRefreshMenu = list.gameObject;
        buy.MenuBuy = new GameObject("MenuBuy");
        buy.ShowMoneyNo = new GameObject("NoMoney");
        buy.ShowMoneyNo.SetActive(false);
        buy.ShowMoney = Make<Text>();
        Run(1);

        // The price is given as a negative change; -6000 against 5000 shows the no-money panel and
        // leaves the gun unbought and the money untouched.
        buy.ResNameGun("Uzi");
        buy.MoneyMeghdar(-6000);
        buy.GunBuy();
        Assert.True(buy.ShowMoneyNo.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Uzi"));
        Assert.Equal(5000, PlayerPrefs.GetFloat("Money"));

        buy.MenuBuy.SetActive(true);
        buy.MoneyMeghdar(-1500);
        // The price is shown without its sign.
        Assert.Equal("$1500", buy.ShowMoney.text);
        buy.GunBuy();
        // Buying marks the gun, sets GunBy and takes 5000 - 1500 = 3500. It also closes the buy
        // menu and refreshes the gun list, whose Uzi entry at index 1 now shows its select button
        // and the owned sprite.
        Assert.Equal("KharideShod", PlayerPrefs.GetString("Uzi"));
        Assert.Equal(1, PlayerPrefs.GetInt("GunBy"));
        Assert.Equal(3500, money.MoneyNumber);
        Assert.Equal(3500, PlayerPrefs.GetFloat("Money"));
        Assert.False(buy.MenuBuy.activeSelf);
        Assert.True(list.UIGunSelect[1].activeSelf);
        Assert.Equal("owned", list.UIsGunBy[1].GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void GunShopShowsOwnedAndSelectedGunsAndOpensItsPanels()
    {
        // Ak47 is saved as owned and selected before the list starts, so the first step shows its
        // selected and owned sprites; Uzi, not owned, keeps its select button hidden.
        PlayerPrefs.SetString("Ak47", "KharideShod");
        PlayerPrefs.SetString("SelectAk47", "SelectToGame");
        var list = GunList();
        var screen = UpgradeScreen(MakeMoney(0));
        // The upgrade screen starts hidden so the test can see CheackGunUI open it.
        screen.gameObject.SetActive(false);
        Run(1);
        Assert.Equal("selected", list.UIGunSelect[0].GetComponent<Image>().sprite.name);
        Assert.Equal("owned", list.UIsGunBy[0].GetComponent<Image>().sprite.name);
        Assert.False(list.UIGunSelect[1].activeSelf);

        var final = Make<BuyGunFinal>();
        final.UIGun = Make<Image>();
        final.Target = new GameObject("BuyPanel");
        final.Target.SetActive(false);
        final.ImageShowGuns = new[] { new GameObject("Big0"), new GameObject("Big1") };
        final.ImageShowGun = new GameObject("Big2");
        final.ImageShowGun.SetActive(false);
        final.TargetShowUI = new[] { screen.gameObject, new GameObject("Shop") };
        final.UIGun.sprite = Named("atlas8_1");
        // With the first atlas sprite, the gun image opens the buy panel and the single large
        // image, hiding the other two.
        final.CheackGunUI();
        Assert.True(final.Target.activeSelf && final.ImageShowGun.activeSelf);
        Assert.False(final.ImageShowGuns[0].activeSelf || final.ImageShowGuns[1].activeSelf);

        final.UIGun.sprite = Named("atlas8_2");
        // With the second atlas sprite it opens the upgrade screen instead, hides the shop and
        // selects the owned Ak47, whose upgrade button switches to the first sprite.
        final.CheackGunUI();
        Assert.True(screen.gameObject.activeSelf);
        Assert.False(final.TargetShowUI[1].activeSelf);
        Assert.Equal("Ak47", screen.GunSelect);
        Assert.Equal("atlas8_1", screen.ButtonUpgrade[0].sprite.name);

        var toUpgrade = Make<ByToUpgradeMenu>();
        toUpgrade.gameObject.AddComponent<Image>().sprite = Named("atlas8_1");
        toUpgrade.NameGun = "Uzi";
        toUpgrade.Target = screen.gameObject;
        // VoidCall names the method sent to Target; here SetSelectGun receives NameGun, so the
        // screen's gun becomes Uzi as one menu is swapped for the other.
        toUpgrade.VoidCall = "SetSelectGun";
        toUpgrade.TargetMenuHide = new[] { new GameObject("Shop") };
        toUpgrade.TargetMenuShow = new GameObject("UpgradeMenu");
        toUpgrade.TargetMenuShow.SetActive(false);
        toUpgrade.CheackUI();
        Assert.Equal("Uzi", screen.GunSelect);
        Assert.False(toUpgrade.TargetMenuHide[0].activeSelf);
        Assert.True(toUpgrade.TargetMenuShow.activeSelf);
    }

    [Fact]
    public void GunSelectionKeepsOneToTwoGuns()
    {
        var menu = Scenes.BuildMenu();
        Run(1);
        // A fresh menu saves the default loadout: two guns with Pistol owned, and Gun1[0] and
        // Gun2[5] shown.
        Assert.Equal(2, PlayerPrefs.GetInt("NumberGun"));
        Assert.Equal("KharideShod", PlayerPrefs.GetString("Pistol"));
        Assert.True(menu.GunSelect.Gun1[0].gameObject.activeSelf && menu.GunSelect.Gun2[5].gameObject.activeSelf);

        var select = Make<SelectOrDeSelect>();
        select.Target = select.gameObject;
        select.RefreshMenuGun = menu.GunSelect.gameObject;
        select.CheackUI = Make<Image>();
        select.CheackUI.sprite = Named("atlas8_0");
        // With the atlas8_0 sprite, an unselected gun stays unselected, while the selected Ak47 is
        // dropped: the count falls to 1 and Gun1's shown slot moves from index 0 to 5.
        select.CheackUiSprite("Uzi");
        Assert.Equal("", PlayerPrefs.GetString("SelectUzi"));

        select.CheackUiSprite("Ak47");
        Assert.Equal(1, PlayerPrefs.GetInt("NumberGun"));
        Assert.Equal("", PlayerPrefs.GetString("SelectAk47"));
        Assert.False(menu.GunSelect.Gun1[0].gameObject.activeSelf);
        Assert.True(menu.GunSelect.Gun1[5].gameObject.activeSelf);

        // SelectAndDeSelect marks the named gun with SelectToGame.
        select.SelectAndDeSelect("Pistol");
        Assert.Equal("SelectToGame", PlayerPrefs.GetString("SelectPistol"));

        // The sprite decides whether the count grows: atlas8_1 leaves it at 1, while atlas9_0
        // takes it to 2 and shows Gun2[5].
        select.CheackUI.sprite = Named("atlas8_1");
        select.CheackUiSprite("Uzi");
        Assert.Equal(1, PlayerPrefs.GetInt("NumberGun"));
        select.CheackUI.sprite = Named("atlas9_0");
        select.CheackUiSprite("Uzi");
        Assert.Equal(2, PlayerPrefs.GetInt("NumberGun"));
        Assert.True(menu.GunSelect.Gun2[5].gameObject.activeSelf);
    }

    [Fact]
    public void SetUILevelShowsItsObjectsOnce()
    {
        // Seter acts once: the first call shows and hides its lists, and a second call leaves a
        // re-hidden object hidden.
        var set = Make<SetUILevel>();
        set.OkStart = set.OkStart1 = true;
        set.TrueObj = new[] { new GameObject("Show") };
        set.TrueObj[0].SetActive(false);
        set.FalseObj = new[] { new GameObject("Hide") };
        Run(1);
        set.Seter();
        Assert.True(set.TrueObj[0].activeSelf);
        Assert.False(set.FalseObj[0].activeSelf);
        set.TrueObj[0].SetActive(false);
        set.Seter();
        Assert.False(set.TrueObj[0].activeSelf);
    }

    [Fact]
    public void UpgradeGunPaysAndRaisesTheLevel()
    {
        PlayerPrefs.SetString("Ak47", "KharideShod");
        var money = MakeMoney(1000);
        var screen = UpgradeScreen(money);
        // OnSet and one step show Ak47's panel and the first price, 100.
        screen.OnSet();
        Run(1);
        Assert.True(screen.UIGunOff[0].activeSelf);
        Assert.Equal("100", screen.ShowGheymat[0].text);

        screen.CheackUpgrade(0);
        // One NGF step costs 100, taking the money from 1000 to 900, and saves level 0.2 under
        // Upgrade + NGF + Ak47. The shown price moves to 200; five 0.2 steps fill the bar, one per
        // price.
        screen.UpgradeGun("NGF");
        Assert.Equal(900, money.MoneyNumber);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("UpgradeNGFAk47"));
        Assert.Equal(0.2f, screen.SetUISlider[0].value);
        Assert.Equal("200", screen.ShowGheymat[0].text);

        // At 900 - 850 = 50 the 200 step can't be paid: the no-money panel shows and the level
        // stays at 0.2.
        money.StartSetMoney(-850);
        screen.UpgradeGun("NGF");
        Assert.True(screen.ShowMoneyNo.activeSelf);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("UpgradeNGFAk47"));
    }

    [Fact]
    public void UpgradeGunBuysNothingForAFullBarOrAGunNotOwned()
    {
        PlayerPrefs.SetString("Ak47", "KharideShod");
        PlayerPrefs.SetFloat("UpgradeSRKAk47", 1);
        var money = MakeMoney(1000);
        var screen = UpgradeScreen(money);
        Run(1);
        // A bar already at 1 is not charged, and Uzi, not owned here, can't be upgraded; the
        // money, the UpgradeGun key and Uzi's level all stay as they were.
        screen.SetSelectGun("Ak47");
        screen.CheachUI(0);
        screen.CheackUpgrade(1);
        screen.UpgradeGun("SRK");

        screen.SetSelectGun("Uzi");
        screen.CheachUI(1);
        screen.CheackUpgrade(0);
        screen.UpgradeGun("NGF");
        Assert.Equal(1000, money.MoneyNumber);
        Assert.Equal(0, PlayerPrefs.GetInt("UpgradeGun"));
        Assert.Equal(0, PlayerPrefs.GetFloat("UpgradeNGFUzi"));
    }

    [Fact]
    public void CharactersAreBoughtChosenAndWornInALevel()
    {
        // Character one costs 0 and character two costs 6000, given as negative money changes,
        // with 5000 saved.
        var money = MakeMoney(5000);
        var chars = Make<CharacterSelect>();
        chars.NumberPos = 1;
        chars.Character = new[] { new GameObject("Char1"), new GameObject("Char2") };
        chars.ShowBuyChar = Make<Text>();
        chars.TargetMenu = new GameObject("BuyMenu");
        chars.ButtonSelect = new GameObject("Select");
        chars.NumberGheymat = new float[] { 0, -6000 };
        chars.MoneyManager = money;
        chars.ShowMoneyNo = new GameObject("NoMoney");
        chars.ShowMoneyNo.SetActive(false);
        var button = Make<SelectOrKharid>();
        button.ShowText = chars.ShowBuyChar;
        button.SelectChar = button.StartScript = chars.gameObject;
        button.KharidChar = chars.TargetMenu;
        Run(1);
        // At start the first character is chosen and its label is shown.
        Assert.Equal("Char1", PlayerPrefs.GetString("SelectChar"));
        Assert.Equal("ﺪﺷ ﺏﺎﺨﺘﻧﺍ", chars.ShowBuyChar.text);

        // SetPosCharacter moves to the second character and changes the text to the buy label,
        // which the button then answers by opening the buy menu.
        chars.SetPosCharacter();
        Assert.True(chars.Character[1].activeSelf);
        Assert.Equal("ﺪﯾﺮﺧ", chars.ShowBuyChar.text);
        chars.TargetMenu.SetActive(false);
        button.CheackTextToStart();
        Assert.True(chars.TargetMenu.activeSelf);
        // 6000 against 5000 is refused. At 3000 the purchase goes through: 5000 - 3000 = 2000 is
        // saved and the character is marked. The button's next press chooses it and hides the
        // select button.
        chars.KharidChar();
        Assert.True(chars.ShowMoneyNo.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Char2"));

        chars.NumberGheymat[1] = -3000;
        chars.KharidChar();
        Assert.Equal("KharideShod", PlayerPrefs.GetString("Char2"));
        Assert.Equal(2000, PlayerPrefs.GetFloat("Money"));
        Assert.Equal("ﺏﺎﺨﺘﻧﺍ", chars.ShowBuyChar.text);
        button.CheackTextToStart();
        Assert.Equal("Char2", PlayerPrefs.GetString("SelectChar"));
        Assert.False(chars.ButtonSelect.activeSelf);

        Host.Clear();
        // In a level, a material named like the chosen character, here Char2, is put on the
        // renderer and the hat object is shown.
        var dress = Make<LoadCharacter>();
        dress.SetMaterial = Make<SkinnedMeshRenderer>();
        dress.FinalMaterial = new Material { name = "Char2" };
        dress.Kolah = new GameObject("Hat");
        dress.Kolah.SetActive(false);
        Run(1);
        Assert.Same(dress.FinalMaterial, dress.SetMaterial.material);
        Assert.True(dress.Kolah.activeSelf);
    }
}
