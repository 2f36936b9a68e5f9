/*
 * Reads the saved avatar and tone choices from PlayerPrefs into public fields at Start, giving -1
 * for a key that was never saved.
 */
using UnityEngine;

public class AvatarPreferences : MonoBehaviour
{
    // Start is called before the first frame update
    public int selectedAvatar;
    public int selectedTone;
    void Start()
    {
        selectedAvatar = GetAvatar();
        selectedTone = GetTone();
    }

    private int GetTone()
    {
        return PlayerPrefs.GetInt("Tone", -1);
    }

    private int GetAvatar()
    {
        return PlayerPrefs.GetInt("Avatar", -1);
    }
}
