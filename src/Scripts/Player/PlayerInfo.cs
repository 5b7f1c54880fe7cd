/*
 * Holds one player's movement values and status flags as a plain object, with no Unity lifecycle.
 * StatusBar writes to it to apply and remove effects. PlayerBehaviour, Shockwave and
 * GameManagerScript read it to move, decide on stuns and decide whether a hit costs a life.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerInfo
{
    private float speed;
    private float drunkEffectRate;
    private float drunkSpeed;
    private bool canMove;
    private bool isInmune;

    /// <summary>
    /// A new player can move and is not immune unless told otherwise.
    /// </summary>
    public PlayerInfo(float _speed, float _drunkEffectRate, float _drunkSpeed, bool _canMove = true, bool _isInmune = false)
    {
        speed = _speed;
        drunkEffectRate = _drunkEffectRate;
        drunkSpeed = _drunkSpeed;
        canMove = _canMove;
        isInmune = _isInmune;
    }

    /// <summary>
    /// The setters replace values outright, so callers make additive changes by reading first and
    /// then writing, as StatusBar does for haste.
    /// </summary>
    public void ChangeSpeed(float newSpeed) { speed = newSpeed; }
    public void ChangeDrunkEffectRate(float newRate) { drunkEffectRate = newRate; }
    public void ChangeDrunkSpeed(float newSpeed) { drunkSpeed = newSpeed; }
    public void PlayerCanMove(bool _canMove) { canMove = _canMove; }
    public void IsInmune(bool _isInmune) { isInmune = _isInmune; }

    public float GetSpeed() { return speed; }
    public float GetDrunkSpeed() { return drunkSpeed; }
    public float GetDrunkEffectRate() { return drunkEffectRate; }
    public bool GetCanMove() { return canMove; }
    public bool GetIsInmune() { return isInmune; }
}
