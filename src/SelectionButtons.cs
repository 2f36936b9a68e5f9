/*
 * Wires five menu buttons to PlayerPrefs writes at Start: button 0 stores avatar 0, button 1
 * avatar 1, and buttons 2 to 4 tones 0 to 2. These use the same Avatar and Tone keys
 * AvatarSelector reads back. The list must hold at least five buttons in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionButtons : MonoBehaviour
{
    // Start is called before the first frame update
    public List<Button> selectionButtons = new List<Button>();
    
    ///Buttons:
    // Female
    // Male
    
    // White tone (or no tone)
    // Black tone
    // Tan tone
    void Start()
    {
        selectionButtons[0].onClick.AddListener(SetFemaleAvatar);
        selectionButtons[1].onClick.AddListener(SetMaleAvatar);
        // Each lambda captures its own constant, so each button passes its own tone to SetTone.
        selectionButtons[2].onClick.AddListener(() => SetTone(0));
        selectionButtons[3].onClick.AddListener(()=> SetTone(1));
        selectionButtons[4].onClick.AddListener(()=> SetTone(2));
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    private void SetFemaleAvatar()
    {
        Debug.Log("Selected female.");
        PlayerPrefs.SetInt("Avatar", 0);
    }

    private void SetMaleAvatar()
    {
        Debug.Log("Selected male.");
        PlayerPrefs.SetInt("Avatar", 1);
    }
    private void SetTone(int selectedTone)
    {
        if(selectedTone == 0)
        {
            Debug.Log("White tone chosen.");
            PlayerPrefs.SetInt("Tone", 0);
        }
        else if(selectedTone == 1)
        {
            Debug.Log("Black tone chosen.");
            PlayerPrefs.SetInt("Tone", 1);
        }
        else if(selectedTone == 2)
        {
            Debug.Log("Tan tone chosen.");
            PlayerPrefs.SetInt("Tone", 2);
        }
        else
        {
            // A value outside 0 to 2 is logged and leaves the stored tone unchanged.
            Debug.Log("Invalid tone selection.");
        }
    }
    private void GetAvatar()
    {

    }
}
