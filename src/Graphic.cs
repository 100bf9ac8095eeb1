/*
 * Stores a quality choice string that ManageGraphic reads at its Start.
 */
using UnityEngine;

public class Graphic : MonoBehaviour
{

    public void ChangeQuality(string QualityGame)
    {
        PlayerPrefs.SetString("QualityGame",QualityGame);
    }


}
