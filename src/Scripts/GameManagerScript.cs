/*
 * Tracks both players' lives, shows them as three icons each, and declares a winner when either
 * player reaches zero. Hazards call p1LoseLife or p2LoseLife. Each call removes a life,
 * deactivates the player, and either respawns it after a second with immunity or drops it from the
 * camera's player list. The game ends once, and the win panel lives on the GameUI component of the
 * same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Lives start at 3, and both UI arrays must hold at least three icons, because UpdateLivesUI
    /// indexes 0 to 2.
    /// </summary>
    public int p1Lives = 3;
    public int p2Lives = 3;

    public GameObject Player1;
    public GameObject Player2;

    public GameObject[] p1LivesUI;
    public GameObject[] p2LivesUI;

     public string winner;

    /// <summary>
    /// Stays true once a winner is declared, so later calls to P1Wins or P2Wins cannot overwrite
    /// the result or reopen the panel.
    /// </summary>
    private bool gameHasEnded = false;

    // Update is called once per frame
    void Update()
    {
        // Refreshes the icons every frame rather than when lives change, so the zero case calls
        // the win method every frame; gameHasEnded absorbs those repeat calls.
        UpdateLivesUI();
    }

    private void UpdateLivesUI()
    {
        // Any value outside 0 to 3 falls to default and leaves the icons as they were.
        switch (p1Lives)
        {
            case 3:
                p1LivesUI[0].SetActive(true);
                p1LivesUI[1].SetActive(true);
                p1LivesUI[2].SetActive(true);
                break;
            case 2:
                p1LivesUI[0].SetActive(true);
                p1LivesUI[1].SetActive(true);
                p1LivesUI[2].SetActive(false);
                break;
            case 1:
                p1LivesUI[0].SetActive(true);
                p1LivesUI[1].SetActive(false);
                p1LivesUI[2].SetActive(false);
                break;

            case 0:
                p1LivesUI[0].SetActive(false);
                p1LivesUI[1].SetActive(false);
                p1LivesUI[2].SetActive(false);
                P2Wins();
                break;

            default:
                break;
        }

        switch (p2Lives)
        {
            case 3:
                p2LivesUI[0].SetActive(true);
                p2LivesUI[1].SetActive(true);
                p2LivesUI[2].SetActive(true);
                break;
            case 2:
                p2LivesUI[0].SetActive(true);
                p2LivesUI[1].SetActive(true);
                p2LivesUI[2].SetActive(false);
                break;
            case 1:
                p2LivesUI[0].SetActive(true);
                p2LivesUI[1].SetActive(false);
                p2LivesUI[2].SetActive(false);
                break;

            case 0:
                p2LivesUI[0].SetActive(false);
                p2LivesUI[1].SetActive(false);
                p2LivesUI[2].SetActive(false);
                P1Wins();
                break;

            default:
                break;
        }
    }

    void P1Wins()
    {
        if(!gameHasEnded)
        {
            winner = "Player 1 Wins";
            Debug.Log("Player 1 wins");
            gameHasEnded = true;
            // Requires a GameUI component on this same GameObject; the panel's text is filled by
            // GameUI from the winner field.
            GetComponent<GameUI>().winPanel.SetActive(true);
        }
    }

    void P2Wins()
    {
        if (!gameHasEnded)
        {
            winner = "Player 2 Wins";
            Debug.Log("Player 2 wins");
            gameHasEnded = true;
            GetComponent<GameUI>().winPanel.SetActive(true);
        }
    }

    public void p1LoseLife()
    {
        // Being immune, or already inactive while waiting to respawn, cancels the hit, which
        // absorbs the repeated calls from DamagePlayer's trigger-stay.
        if (!Player1.GetComponent<PlayerBehaviour>().info.GetIsInmune()  && Player1.activeSelf == true)
        {
            p1Lives--;
            Player1.SetActive(false);

            if (p1Lives > 0)
            {
                StartCoroutine("RespawnPlayer", Player1);
                // The player is inactive here, so StatusBar.Update does not run; RespawnPlayer
                // calls InmuneActor again, and because isInmune is already true that call only
                // restarts the timer. Immunity therefore lasts a full inmuneDuration from the
                // respawn.
                Player1.GetComponent<StatusBar>().InmuneActor();
            }
            else
            {
                // FlndPlayers rebuilds the array from the players that are still active, so the
                // camera switches to following a single player.
                CameraScript.players[0] = null;
                CameraScript.FindPlayers();
            }
        }
    }

    public void p2LoseLife()
    {
        if (!Player2.GetComponent<PlayerBehaviour>().info.GetIsInmune() && Player2.activeSelf == true)
        {
            Debug.Log("minus 1");
            p2Lives--;
            Player2.SetActive(false);

            if (p2Lives > 0)
            {
                StartCoroutine("RespawnPlayer", Player2);
                Player2.GetComponent<StatusBar>().InmuneActor();
            }
            else
            {
                CameraScript.players[1] = null;
                CameraScript.FindPlayers();
            }
        }
    }

    /// <summary>
    /// Waits one second, then places the player at the camera's x and y; the camera sits at z -10,
    /// so adding 10 puts the player at z 0.
    /// </summary>
    IEnumerator RespawnPlayer(GameObject _player)
    {
        yield return new WaitForSeconds(1.0f);
        _player.transform.position = Camera.main.transform.position + new Vector3(0.0f, 0.0f, 10.0f);
        _player.SetActive(true);
        _player.GetComponent<StatusBar>().InmuneActor();
    }
}
