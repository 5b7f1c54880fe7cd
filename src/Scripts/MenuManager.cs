/*
 * Handles the main menu buttons. It reveals the player selection panel through its Animator, loads
 * scene 1 for one player or scene 0 for two, and quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public GameObject playButton;
    public GameObject playerSelectionPanel;

    public void OpenPlayerSelection()
    {
        playButton.SetActive(false);
        // Plays the SelectionPanelDown state directly; that state must exist on the panel's
        // Animator.
        playerSelectionPanel.GetComponent<Animator>().Play("SelectionPanelDown");
    }

    public void OnePlayerGame()
    {
        SceneManager.LoadScene(1);
    }

    public void TwoPlayerGame()
    {
        SceneManager.LoadScene(0);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
