/*
 * While a player stays inside this trigger, it removes a life through GameManagerScript every
 * physics step. The immunity and active checks in p1LoseLife and p2LoseLife make this cost one
 * life per respawn.
 */
using UnityEngine;

public class DamagePlayer : MonoBehaviour
{
    public GameObject gameManager;
    GameManagerScript gm;

    private void Start()
    {
        gm = gameManager.GetComponent<GameManagerScript>();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Player") == true)
        {
            // Matches by reference to the manager's Player1 and Player2, so Player-tagged objects
            // other than those two are ignored.
            if(col.gameObject == gm.Player1)
            {
                gm.p1LoseLife();
            }
            else if(col.gameObject == gm.Player2)
            {
                gm.p2LoseLife();
            }
        }
    }
}
