/*
 * Moves a player each frame from keyboard or gamepad input, adding a slowly changing random drift.
 * It also fires the held power-up on a per-player button. Speed, drift and the can-move flag are
 * read from a PlayerInfo built in Start, which StatusBar changes to apply stuns, haste and huasca
 * effects.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour
{
    public PlayerInfo info;
    // Input Names
    [Header("Input")]
    public string horizontalAxis;
    public string verticalAxis;
    public string fire;

    public string pcHorizontalAxis;
    public string pcVerticalAxis;

    // Player values
    Vector3 movementDirection;
    public float speed = 5.0f;
    Vector3 drunkResult = Vector3.zero;
    Vector3 drunkVector1;
    Vector3 drunkVector2;

    // Drunk Values
    public float drunkEffectRate = 3.0f;
    public float drunkSpeed = 2.0f;
    float currentTime;

    private void Start()
    {
        // Built from the inspector values. StatusBar, Shockwave and GameManagerScript all read
        // pb.info, so they depend on this having run.
        info = new PlayerInfo(speed, drunkEffectRate, drunkSpeed);
    }

    // Update is called once per frame
    void Update()
    {
        if (info.GetCanMove() == true)
        {
            // Keyboard axes are checked first; the gamepad axes are used only when the keyboard
            // gives exactly zero, and the gamepad's vertical is inverted.
            movementDirection = new Vector3(Input.GetAxis(pcHorizontalAxis), Input.GetAxis(pcVerticalAxis), 0);

            if (movementDirection == Vector3.zero )
            {
                movementDirection = new Vector3(Input.GetAxis(horizontalAxis), -Input.GetAxis(verticalAxis), 0);
            }

            // The button is chosen by GameObject name, so only objects named Player1 or Player2
            // can use power-ups.
            if (gameObject.name == "Player1")
            {
                // Joystick1Button0 - LeftShift
                if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.LeftShift))
                    GetComponent<Inventory>().UsePowerUp();
            }
            else if (gameObject.name == "Player2")
            {
                // Joystick2Button0 - RightShift
                if (Input.GetKeyDown(KeyCode.Joystick2Button0) || Input.GetKeyDown(KeyCode.RightShift))
                    GetComponent<Inventory>().UsePowerUp();
            }

            currentTime += Time.deltaTime;
        
            // Once currentTime passes the rate, two new drift vectors are drawn and the timer
            // resets. Both vectors are zero until the first reset, so there is no drift for the
            // first drunkEffectRate seconds.
            if(currentTime > drunkEffectRate)
                UpdateDrunkEffect();
        
            // t runs from 0 to 1 over each period; with a rate of 3, at 1.5 seconds the drift is
            // halfway between the two vectors.
            drunkResult = Vector3.Lerp(drunkVector1, drunkVector2, currentTime / drunkEffectRate);

            // Input is scaled by the current speed from info, so haste shows up here. Translate
            // uses local space by default.
            transform.Translate((movementDirection * info.GetSpeed() + drunkResult) * Time.deltaTime);
        }
    }

    void UpdateDrunkEffect()
    {
        // Normalizing makes each vector drunkSpeed long whatever direction is rolled, so raising
        // drunk speed through huasca makes the drift stronger.
        drunkVector1 = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0).normalized * info.GetDrunkSpeed();
        drunkVector2 = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0).normalized * info.GetDrunkSpeed();
        currentTime = 0.0f;
    }
}
