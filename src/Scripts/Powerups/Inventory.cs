/*
 * Holds a player's single power-up, set by PowerUpPickUp, and spends it when PlayerBehaviour calls
 * UsePowerUp. Immunity and speed boost go through the StatusBar. Stun and throw spawn a prefab
 * from Resources at the player's position and tag it with this player, so the effect can skip its
 * owner.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Only one power-up is held at a time; picking up another replaces it.
    /// </summary>
    public PowerUpPickUp.PowerUp currentPower;

    PlayerBehaviour pb;
    StatusBar sb;

    public GameObject stunObject;
    public GameObject huascaBottle;

    // Start is called before the first frame update
    void Start()
    {
        pb = gameObject.GetComponent<PlayerBehaviour>();
        sb = gameObject.GetComponent<StatusBar>();
    }

    public void UsePowerUp()
    {
        switch (currentPower)
        {
            case PowerUpPickUp.PowerUp.Inmunity:
                sb.InmuneActor();
                Debug.Log("PowerUp: " + currentPower + " used");
                currentPower = PowerUpPickUp.PowerUp.None;
                break;
            case PowerUpPickUp.PowerUp.SpeedBoost:
                sb.HasteActor();
                Debug.Log("PowerUp: " + currentPower + " used");
                currentPower = PowerUpPickUp.PowerUp.None;
                break;
            case PowerUpPickUp.PowerUp.Stun:
                Debug.Log("PowerUp: " + currentPower + " used");
                // The prefab is loaded again from Resources on every use, replacing whatever was
                // assigned in the inspector.
                stunObject = Resources.Load<GameObject>("Prefabs/StunObject");
                GameObject stun = Instantiate(stunObject, transform.position, Quaternion.identity);
                // Shockwave compares hit names against originPlayer, so the player who fires it is
                // not stunned.
                stun.GetComponent<Shockwave>().originPlayer = this.gameObject;
                currentPower = PowerUpPickUp.PowerUp.None;
                break;
            case PowerUpPickUp.PowerUp.Throw:
                Debug.Log("PowerUp: " + currentPower + " used");
                huascaBottle = Resources.Load<GameObject>("Prefabs/HuascaBottle");
                GameObject huaBottle = Instantiate(huascaBottle, transform.position, Quaternion.identity);
                huaBottle.GetComponent<Throwable>().originPlayer = this.gameObject;
                currentPower = PowerUpPickUp.PowerUp.None;
                break;
            // With nothing held, the call only logs, and the state does not change.
            case PowerUpPickUp.PowerUp.None:
                Debug.Log("There is no PowerUp");
                break;
            default:
                break;
        }
    }
    public void SetPowerUp(PowerUpPickUp.PowerUp powerUp) { currentPower = powerUp; }
}
