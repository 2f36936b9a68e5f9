/*
 * Button handlers that each load one level scene by name, which the build settings must list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsMenu : MonoBehaviour
{
    public void LoadRSR()
    {
        SceneManager.LoadScene("Ready, Set, Restroom #1");
    }

    public void LoadMB()
    {
        SceneManager.LoadScene("Mechanical Blues #1");
    }

    public void LoadMM()
    {
        SceneManager.LoadScene("Meijer Mash #1");
    }

    /// <summary>
    /// Its lower-case name must be matched exactly by any button event bound to it.
    /// </summary>
    public void loadST()
    {
        SceneManager.LoadScene("Stings & Things #1");
    }

    public void LoadPT()
    {
        SceneManager.LoadScene("Paralyzed Twice #1");
    }

    /// <summary>
    /// Quit game.
    /// </summary>
    public void Return()
    {
        Application.Quit();
    }
}
