/*
 * Tracks the player's integer health and draws it as heart images each frame. Update first clamps
 * health down to maxHearts, then shows full hearts below health and empty ones after, hiding
 * hearts at or past maxHearts, and last loads the main menu scene once health is 0 or less.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public int health;
    public int maxHearts;
    public Sprite fullHeart;
    public Sprite emptyHeart;
    public List<Image> heartCollection = new List<Image>();

    // Update is called once per frame
    void Update()
    {
        HealthLimitCheck();
        HandleHeartGUI();
        HandlePlayerDeath();
    }

    public void HandleHeartGUI()
    {
        for(int i = 0; i < heartCollection.Count; i++)
        {
            // With health 3 and maxHearts 5, hearts 0 to 2 are full, 3 and 4 empty, and any later
            // hearts hidden.
            if(i < health)
            {
                heartCollection[i].sprite = fullHeart;
            }
            else
            {
                heartCollection[i].sprite = emptyHeart;
            }

            if (i < maxHearts)
            {
                heartCollection[i].enabled = true;
            }
            else
            {
                heartCollection[i].enabled = false;
            }
        }
    }

    public void HealthLimitCheck()
    {
        if(health > maxHearts)
        {
            health = maxHearts;
        }
    }

    public void HandlePlayerDeath()
    {
        if(health <= 0)
        {
            SceneManager.LoadScene("Main Menu #1");
        }
    }
    public void Increase(int amount)
    {
        health += amount;
    }

    public void Decrease(int amount)
    {
        health -= amount;
    }

    public int GetHealth()
    {
        return health;
    }

    public void SetHealth(int amount)
    {
        health = amount;
    }
}
