/*
 * Button handler that returns to the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionMenu : MonoBehaviour
{
    
    public void LoadMainMenu()
    {
        SceneManager.LoadScene("Main Menu #1");
    }
}
