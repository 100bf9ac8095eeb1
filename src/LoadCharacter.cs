/*
 * Applies the selected character's look at scene start. If CharacterSelect saved "Char2", the
 * skinned mesh gets FinalMaterial and the Kolah object is shown; otherwise the default look stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadCharacter : MonoBehaviour
{
    public SkinnedMeshRenderer SetMaterial;

    public Material FinalMaterial;

    public GameObject Kolah;

    void Start()
    {
        //material
        Debug.Log(PlayerPrefs.GetString("SelectChar"));

        if (PlayerPrefs.GetString("SelectChar") == "Char2")
        {
            SetMaterial.material = FinalMaterial;
            Kolah.gameObject.SetActive(true);
        }
    }
}
