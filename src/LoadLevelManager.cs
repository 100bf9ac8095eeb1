/*
 * Loads the scene at build index IndexLevel when LoaderLevel is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelManager : MonoBehaviour 
{
    public int IndexLevel;

    public void LoaderLevel()
    {
        SceneManager.LoadScene(IndexLevel);
    }
}
