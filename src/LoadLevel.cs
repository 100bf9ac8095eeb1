/*
 * Gates level selection on stored progress: LoadLevelManager checks unlocking and places a
 * highlight, LoadLevelSet records the level, and LoadLevelStart loads it, so they must run in that
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
    public int NumberLevelManage;
    public bool OkStart;
    public RectTransform ImageHalo;
    public int NumberLevel;
    public GameObject LoadLevelMenu;
    public void LoadLevelManager(int NumberLevel)
    {
        Debug.Log(PlayerPrefs.GetInt("Level" + NumberLevelManage) + "/" + (NumberLevel - 1));
        // The level is unlocked when stored progress reaches one below it: stored 2 allows level 3
        // (2 >= 2) but not level 4.
        if (PlayerPrefs.GetInt("Level" + NumberLevelManage) >= NumberLevel -1)
        {
            PlayerPrefs.SetInt("NumberLevel", NumberLevel);
            if (GetComponent<LevelManager>())
            {
                // UILevel is zero-based, so level 1 uses element 0.
                ImageHalo.anchoredPosition = GetComponent<LevelManager>().UILevel[NumberLevel -1].
                                           GetComponent<RectTransform>().anchoredPosition;
                ImageHalo.gameObject.SetActive(true);
            }
            OkStart = true;
        }
        else
        {
            OkStart = false;
        }
    }

    public void LoadLevelSet(int NumberLevelSet)
    {
        if (OkStart)
        {
            NumberLevel = NumberLevelSet;
        }
    }
    
    public void LoadLevelStart()
    {
        // The halo is only activated when a LevelManager is present.
        if (OkStart && ImageHalo.gameObject.activeSelf)
        {
            LoadLevelMenu.gameObject.SetActive(true);
            SceneManager.LoadScene(NumberLevel);
        }
    }


}
