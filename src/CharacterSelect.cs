/*
 * Runs a two-character picker. NumberPos (1 or 2) chooses which of the two Character objects is
 * visible and which PlayerPrefs key ("Char1" or "Char2") is consulted. Each character is unbought,
 * bought or selected, and that state picks one of three labels and whether ButtonSelect shows.
 * KharidChar spends money through MoneyManager and marks the character bought; SelectChar stores
 * the choice in "SelectChar", which LoadCharacter reads in gameplay. Start, SetPosCharacter and
 * Reset share the same label logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelect : MonoBehaviour
{
    /// <summary>
    /// Must stay a whole number, 1 or 2, because it is parsed as an integer and appended to "Char"
    /// to build keys; 2f turns into "Char2".
    /// </summary>
    public float NumberPos;

    public GameObject[] Character;

    public Text ShowBuyChar;

    public GameObject TargetMenu;

    public GameObject PosCharacter;

    public GameObject ButtonSelect;

    /// <summary>
    /// This is the price per character, indexed by NumberPos - 1.
    /// </summary>
    public float[] NumberGheymat;

    public Money MoneyManager;

    public GameObject ShowMoneyNo;

    public void Start()
    {
        // On the very first run the first character becomes the selected one before it is marked
        // as bought. On later runs an existing selection is left as it is.
        if (PlayerPrefs.GetString("Char1") != "KharideShod")
            PlayerPrefs.SetString("SelectChar", "Char1");

        PlayerPrefs.SetString("Char1", "KharideShod");

        Debug.Log(PlayerPrefs.GetString("Char1") + PlayerPrefs.GetString("SelectChar"));

        // The checks run in sequence and each later match overwrites the label, so the selected
        // state wins over the bought state.
        if (NumberPos == 1)
        {
            if (PlayerPrefs.GetString("Char1") != "KharideShod")
            {
                ShowBuyChar.text = "ﺪﯾﺮﺧ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("Char1") == "KharideShod")
            {
                ShowBuyChar.text = "ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("SelectChar") == "Char1")
            {
                ShowBuyChar.text = "ﺪﺷ ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(false);
            }

        }

        if (NumberPos == 2)
        {

            if (PlayerPrefs.GetString("Char2") != "KharideShod")
            {
                ShowBuyChar.text = "ﺪﯾﺮﺧ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("Char2") == "KharideShod")
            {
                ShowBuyChar.text = "ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("SelectChar") == "Char2")
            {
                ShowBuyChar.text = "ﺪﺷ ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// This Update is empty.
    /// </summary>
    void Update()
    {

    }

    public void SetPosCharacter()
    {

        // Cycles the position: 2 wraps to 0 and is then incremented to 1, while 1 becomes 2. Any
        // other starting value just gains 1.
        if (NumberPos == 2)
            NumberPos = 0;

        NumberPos += 1;

        if (NumberPos == 1)
        {
            Character[1].gameObject.SetActive(false);
            Character[0].gameObject.SetActive(true);
        }

        if (NumberPos == 2)
        {

            Character[1].gameObject.SetActive(true);
            Character[0].gameObject.SetActive(false);
        }

        // The same label rules as Start, re-applied after the switch so the label matches the
        // newly shown character.
        if (NumberPos == 1)
        {
            if (PlayerPrefs.GetString("Char1") != "KharideShod")
            {
                ShowBuyChar.text = "ﺪﯾﺮﺧ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("Char1") == "KharideShod")
            {
                ShowBuyChar.text = "ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("SelectChar") == "Char1")
            {
                ShowBuyChar.text = "ﺪﺷ ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(false);
            }

        }

        if (NumberPos == 2)
        {

            if (PlayerPrefs.GetString("Char2") != "KharideShod")
            {
                ShowBuyChar.text = "ﺪﯾﺮﺧ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("Char2") == "KharideShod")
            {
                ShowBuyChar.text = "ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetString("SelectChar") == "Char2")
            {
                ShowBuyChar.text = "ﺪﺷ ﺏﺎﺨﺘﻧﺍ";
                ButtonSelect.gameObject.SetActive(false);
            }

        }

    }


    /// <summary>
    /// Refreshes only the label, unlike Start and SetPosCharacter, and leaves ButtonSelect
    /// untouched.
    /// </summary>
    public void Reset()
    {

        if (NumberPos == 1)
        {
            if (PlayerPrefs.GetString("Char1") != "KharideShod")
            {
                ShowBuyChar.text = "ﺪﯾﺮﺧ";
            }

            if (PlayerPrefs.GetString("Char1") == "KharideShod")
            {
                ShowBuyChar.text = "ﺏﺎﺨﺘﻧﺍ";
            }

            if (PlayerPrefs.GetString("SelectChar") == "Char1")
            {
                ShowBuyChar.text = "ﺪﺷ ﺏﺎﺨﺘﻧﺍ";
            }

        }

        if (NumberPos == 2)
        {

            if (PlayerPrefs.GetString("Char2") != "KharideShod")
            {
                ShowBuyChar.text = "ﺪﯾﺮﺧ";
            }

            if (PlayerPrefs.GetString("Char2") == "KharideShod")
            {
                ShowBuyChar.text = "ﺏﺎﺨﺘﻧﺍ";
            }

            if (PlayerPrefs.GetString("SelectChar") == "Char2")
            {
                ShowBuyChar.text = "ﺪﺷ ﺏﺎﺨﺘﻧﺍ";
            }

        }

    }


    /// <summary>
    /// Only acts on an unbought character. An already bought one is ignored without showing any
    /// message.
    /// </summary>
    public void KharidChar()
    {
        if (PlayerPrefs.GetString("Char" + NumberPos) != "KharideShod")
        {
            // For example, NumberPos 2 becomes "2", which parses to 2 and reads NumberGheymat[1].
            // A price magnitude above MoneyManager.MoneyNumber shows ShowMoneyNo instead.
            if (Mathf.Abs(NumberGheymat[int.Parse(NumberPos.ToString()) - 1]) <= MoneyManager.MoneyNumber)
            {
                PlayerPrefs.SetString("Char" + NumberPos, "KharideShod");
                TargetMenu.gameObject.SetActive(false);
                Reset();
                // The signed price is passed as stored, as BuyGun does with its own price.
                MoneyManager.StartSetMoney(NumberGheymat[int.Parse(NumberPos.ToString()) - 1]);

            }
            else
            {
                ShowMoneyNo.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Selecting is refused unless the character at the current position is already bought.
    /// </summary>
    public void SelectChar()
    {
        if (PlayerPrefs.GetString("Char" + NumberPos) == "KharideShod")
        {
            PlayerPrefs.SetString("SelectChar", "Char" + NumberPos);
            Reset();
        }
    }
}
