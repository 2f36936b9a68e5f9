/*
 * Main menu button handlers that load the levels menu, load the selection menu scene for settings,
 * or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public void LoadLevels()
    {
        SceneManager.LoadScene("Levels Menu #1");
    }

    public void LoadSettings()
    {
        SceneManager.LoadScene("Selection Menu #1");
    }

    public void Quit()
    {
        Application.Quit();
    }
}
