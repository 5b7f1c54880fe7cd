/*
 * A trap that stuns any Player entering it; entering again during a stun only restarts the stun
 * timer.
 */
using UnityEngine;

public class StunTarget : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player") == true)
        {
            Debug.LogWarning("The player has activated a stun trap");
            col.GetComponent<StatusBar>().StunActor();
        }
    }   
}
