/*
 * Shows the stored character on Awake by reading avatar and tone indices from PlayerPrefs, hiding
 * every avatar and tone object, then enabling only the matching ones.
 */
using UnityEngine;

public class AvatarSelector : MonoBehaviour
{
    public int selectedAvatar;
    public int selectedTone;

    public GameObject[] avatarCollection;
    public GameObject[] toneCollectionMale;
    public GameObject[] toneCollectionFemale;
    void Awake()
    {
        // Keys read here with no default, so a key that was never saved gives 0 and shows the
        // first avatar and tone.
        selectedTone = PlayerPrefs.GetInt("Tone");
        selectedAvatar = PlayerPrefs.GetInt("Avatar");

        SelectAvatar(selectedAvatar, selectedTone);
    }

    private void SelectAvatar(int avatar, int tone)
    {
        foreach (GameObject obj in avatarCollection)
        {
            obj.SetActive(false);
        }
        avatarCollection[avatar].SetActive(true);

        foreach (GameObject obj in toneCollectionMale)
        {
            obj.SetActive(false);
        }
        foreach (GameObject obj in toneCollectionFemale)
        {
            obj.SetActive(false);
        }
        // Avatar 0 takes its tone from the female list and any other avatar from the male list, so
        // the tone index must fit that list.
        if (avatar == 0)
        {
            toneCollectionFemale[tone].SetActive(true);
        }
        else
        {
            toneCollectionMale[tone].SetActive(true);
        }
    }
}
