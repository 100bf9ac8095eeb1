/*
 * Draws the level-select screen from PlayerPrefs. It grays out locked levels using the "Level"
 * progress value, and shows each level's stars from its "<n>Emtiyaz" score, which Timer writes.
 * Each UILevel entry needs a ManageButtonUI with at least four images: three star slots and a
 * fourth element shown only for score 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public Image[] UILevel;

    public int NumberLevel;

    public int NumberLevelToSet;

    public Sprite SetUIStar;

    public int SetNumbersUI;

    // Use this for initialization
    void Start()
    {

        SetNumbersUI = UILevel.Length;

        // This is the index of the last unlocked level. Unset progress reads as 0, leaving only
        // UILevel[0] in color.
        NumberLevel = PlayerPrefs.GetInt("Level" + NumberLevelToSet);

        for (int a = NumberLevel + 1; a < UILevel.Length; a++)
        {
            UILevel[a].color = Color.gray;
        }

        for (int a = 0; a < SetNumbersUI; a++)
        {
            // Level keys are 1-based, so UILevel[0] uses "1Emtiyaz". A score of 0 hides all four
            // images, 1 to 3 fill that many stars, and 4 fills all three and shows the fourth
            // image; other values change nothing.
            if (PlayerPrefs.GetInt((a + 1) + "Emtiyaz") == 0)
            {
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[0].gameObject.SetActive(false);
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[1].gameObject.SetActive(false);
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[2].gameObject.SetActive(false);
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[3].gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt((a + 1) + "Emtiyaz") == 1)
            {
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[0].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[3].gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt((a + 1) + "Emtiyaz") == 2)
            {
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[0].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[1].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[3].gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt((a + 1) + "Emtiyaz") == 3)
            {
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[0].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[1].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[2].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[3].gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt((a + 1) + "Emtiyaz") == 4)
            {
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[3].gameObject.SetActive(true);
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[0].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[1].sprite = SetUIStar;
                UILevel[a].GetComponent<ManageButtonUI>().UIButton[2].sprite = SetUIStar;
            }

            Debug.Log(a + "/" + PlayerPrefs.GetInt((a + 1) + "Emtiyaz"));

        }

    }

    /// <summary>
    /// Grays every level except index 0. It then turns green the indices from the progress read in
    /// Start up to the current stored progress, so only levels unlocked since Start change color;
    /// if nothing changed, the loop runs zero times.
    /// </summary>
    public void LoadLevelManager()
    {
        for (int a = 1; a < UILevel.Length; a++)
        {
            UILevel[a].color = Color.gray;
        }

        for (int a = NumberLevel; a < PlayerPrefs.GetInt("Level" + NumberLevelToSet); a++)
        {
            UILevel[a].color = Color.green;
        }

    }

}
