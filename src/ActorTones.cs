using System.Collections.Generic;
using UnityEngine;

public class ActorTones : MonoBehaviour
{
    public int selectedTone;

    public List<GameObject> tonesCollection = new List<GameObject>();
    
    // Start is called before the first frame update
    void Start()
    {
        // Hides every tone first so exactly one stays visible; selectedTone must be a valid index.
        foreach (var obj in tonesCollection)
        {
            obj.SetActive(false);
        }

        tonesCollection[selectedTone].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
