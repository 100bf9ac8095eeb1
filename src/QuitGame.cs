/*
 * Exits the application when QuitManager is called; Application.Quit does nothing inside the
 * editor.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{

    public void QuitManager()
    {
        Application.Quit();
    }
}
