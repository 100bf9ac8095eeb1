/*
 * Applies the stored quality string at Start by toggling only the first ObjectOptimize entry;
 * other values leave it untouched.
 */
using UnityEngine;

public class ManageGraphic : MonoBehaviour
{
    public GameObject[] ObjectOptimize;
    /// <summary>
    /// Matching values need at least one entry.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetString("QualityGame") == "Aly")
        {
            ObjectOptimize[0].gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetString("QualityGame") == "Motavaset")
        {
            ObjectOptimize[0].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("QualityGame") == "Zayif")
        {
            ObjectOptimize[0].gameObject.SetActive(false);
        }
    }
}
