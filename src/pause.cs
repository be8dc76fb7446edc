/*
 * Runs the pause menu. Escape opens it, showing UiObject and setting timeScale to 0; Escape again
 * calls Resume, which hides the menu and restores timeScale 1. Credits and Controls each swap
 * places with the menu when toggled. PauseMusic flips the global AudioListener pause.
 */
using UnityEngine;

public class pause : MonoBehaviour
{
    public GameObject UiObject;
    public bool active;
    public GameObject Credits;
    public GameObject Controls;
   
    // Start is called before the first frame update
    void Start()
    {
        UiObject.SetActive(false);
        active = false;
    }

    public void Resume()
    {
        UiObject.SetActive(false);
        active = false;
        Time.timeScale = 1f;
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void PauseMusic()
    {
        AudioListener.pause = !AudioListener.pause;
    }

    public void showCredits()
    {
        // Opening a panel hides the menu, and closing it brings the menu back. Resume hides only
        // UiObject, so a panel left open stays visible.
        if(!Credits.activeInHierarchy)
        {
            Credits.SetActive(true);
            UiObject.SetActive(false);
        }
        else if(Credits.activeInHierarchy)
        {
            Credits.SetActive(false);
            UiObject.SetActive(true);
        }
    }

    public void showControls()
    {
        if (!Controls.activeInHierarchy)
        {
            Controls.SetActive(true);
            UiObject.SetActive(false);
        }
        else if (Controls.activeInHierarchy)
        {
            Controls.SetActive(false);
            UiObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (active == false)
            {
                UiObject.SetActive(true);
                active = true;
                // A timeScale of 0 stops deltaTime-based movement elsewhere, but Update still runs
                // and GetKeyDown still reads Escape.
                Time.timeScale = 0f;
            }
            
            else if (active == true)
            {
                Resume();
            }
        }
    }
}
