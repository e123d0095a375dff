/*
 * Button handlers for the menus: load the game or title scene, show credits, quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCode : MonoBehaviour
{
    public GameObject creditsPanel;
    public GameObject mainMenuPanel;
    public void ClickedStart()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here in case a pause
        // or game over left it at 0.
        SceneManager.LoadScene("Cena teste");
        Time.timeScale = 1.0f;
    }

    public void ClickOptions()
    {
        
    }

    public void ClickedMenu()
    {
        SceneManager.LoadScene("Title Screen");
    }

    public void ClickCredits() {
        creditsPanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void ClickExit()
    {
        Application.Quit();
    }
}
