/*
 * Tracks stamina as a float starting at 100 out of 100 and shows it as eight bar sections. Each
 * frame Update clamps stamina down to maxStamina, then redraws the sections from staminaPoints.
 * HandleDecreaseGUI and HandleIncreaseGUI each switch a single section off or on by threshold.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStamina : MonoBehaviour
{
    public float stamina;
    public float maxStamina;
    public Image staminaBar;
    /// <summary>
    /// Nine thresholds 12.5 apart, of which the first eight are used, one per section, so
    /// staminaSections needs at least eight images.
    /// </summary>
    public double[] staminaPoints = new double[9]{ 0, 12.5, 25, 37.5, 50, 62.5, 75, 87.5, 100 };

    public List<Image> staminaSections = new List<Image>();

    private void Awake()
    {
        stamina = 100;
        maxStamina = 100;
    }

    // Update is called once per frame
    void Update()
    {
        StaminaLimitCheck();
        HandleGUI();
    }

    public void HandleGUI()
    {
        for (int i = 0; i < staminaPoints.Length - 1; i++)
        {
            // Section i shows once stamina reaches its lower bound: stamina 40 lights sections 0
            // to 3 (0, 12.5, 25, 37.5) and hides 4 to 7.
            if (stamina >= staminaPoints[i] && stamina <= maxStamina)
            {
                staminaSections[i].enabled = true;
            }
            else
            {
                staminaSections[i].enabled = false;
            }
        }
    }

    public void HandleDecreaseGUI()
    {
        // Checks bands from the bottom up, so it hides the section for the lowest band stamina is
        // in; stamina 30 hides section 3 alone.
        if (stamina <= 0)
        {
            staminaSections[0].enabled = false;
        }
        else if (stamina < 12.5)
        {
            staminaSections[1].enabled = false;
        }
        else if (stamina < 25)
        {
            staminaSections[2].enabled = false;
        }
        else if (stamina < 37.5)
        {
            staminaSections[3].enabled = false;
        }
        else if (stamina < 50)
        {
            staminaSections[4].enabled = false;
        }
        else if (stamina < 62.5)
        {
            staminaSections[5].enabled = false;
        }
        else if (stamina < 75)
        {
            staminaSections[6].enabled = false;
        }
        else if (stamina < 87.5)
        {
            staminaSections[7].enabled = false;
        }
    }

    public void HandleIncreaseGUI()
    {
        // Checks bands from the top down: stamina 60 enables section 4 alone, and stamina of 5 or
        // less enables none.
        if (stamina > 87.5)
        {
            staminaSections[7].enabled = true;
        }
        else if (stamina > 75)
        {
            staminaSections[6].enabled = true;
        }
        else if (stamina > 62.5)
        {
            staminaSections[5].enabled = true;
        }
        else if (stamina > 50)
        {
            staminaSections[4].enabled = true;
        }
        else if (stamina > 37.5)
        {
            staminaSections[3].enabled = true;
        }
        else if (stamina > 25)
        {
            staminaSections[2].enabled = true;
        }
        else if (stamina > 12.5)
        {
            staminaSections[1].enabled = true;
        }
        else if (stamina > 5)
        {
            staminaSections[0].enabled = true;
        }
    }

    //Normal gets and sets for stamina.
    public void StaminaLimitCheck()
    {
        if (stamina > maxStamina)
        {
            stamina = maxStamina;
        }
    }

    public void Increase(float amount)
    {
        stamina += amount;
    }

    public void Decrease(float amount)
    {
        stamina -= amount;
    }

    public float GetStamina()
    {
        return stamina;
    }

    public void SetStamina(float amount)
    {
        stamina = amount;
    }
}
