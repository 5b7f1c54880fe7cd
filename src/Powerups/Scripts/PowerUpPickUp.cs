/*
 * Gives a random power-up to a Player-tagged collider that enters this trigger, stores it in that
 * player's Inventory, then deactivates the pickup so it can only be collected once.
 */
using UnityEngine;

public class PowerUpPickUp : MonoBehaviour
{
    public enum PowerUp
    {
        None = 0,
        Inmunity,
        Throw,
        Stun,
        SpeedBoost
    };

    PowerUp power;

    public AudioClip pickUpSound;


    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player") == true)
        {
            // The integer form of Random.Range never returns its upper bound, so this picks a
            // value from 1 to 4 (Inmunity through SpeedBoost) and never None.
            power = (PowerUp)Random.Range(1, 5);
            Debug.Log("PowerUp: " + power + " has been picked up");
            col.GetComponent<Inventory>().SetPowerUp(power);
            this.gameObject.SetActive(false);
        }
    }
}
