/*
 * Acts on the character picker's label. The label CharacterSelect shows for a bought but
 * unselected character triggers SelectChar and a refresh. The label for an unbought one opens the
 * buy panel, and the selected-state label does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectOrKharid : MonoBehaviour
{

    public Text ShowText;

    public GameObject SelectChar;

    public GameObject KharidChar;

    public GameObject StartScript;

    public void CheackTextToStart()
    {
        if(ShowText.text == "ﺏﺎﺨﺘﻧﺍ")
        {
            SelectChar.SendMessage("SelectChar");
            // The refresh runs after the selection so the re-run Start reads the new "SelectChar"
            // value.
            StartScript.SendMessage("Start");
        }

        if (ShowText.text == "ﺪﯾﺮﺧ")
        {
            KharidChar.gameObject.SetActive(true);
        }
    }
}
