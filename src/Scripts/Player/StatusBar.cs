/*
 * Applies timed status effects to a player: stun, immunity, haste and huasca. Each Actor method
 * either starts an effect or, if it is already active, restarts its timer. Update ends effects
 * whose time has run out and undoes their change to PlayerInfo. Haste and huasca add a fixed
 * amount once and subtract it once on expiry. Immunity also makes the player's first child flash.
 */
using UnityEngine;

public class StatusBar : MonoBehaviour
{
    // Stun
    bool isStuned = false;
    public float stunDuration;
    float startStunDuration;

    // Inmune
    bool isInmune = false;
    public float inmuneDuration;
    float startInmuneDuration;

    // Haste
    bool isHasted = false;
    public float hasteDuration;
    float startHasteDuration;
    public float extraSpeed;

    // Huasca
    bool isHuasca = false;
    public float huascaDuration;
    float startHuascaDuration;
    public float extraHuascaSpeed;

    bool isFlashing = false;

    PlayerBehaviour pb;

    private void Start()
    {
        // Every Actor method goes through pb.info, which PlayerBehaviour creates in its own Start.
        pb = gameObject.GetComponent<PlayerBehaviour>();
    }
    // Update is called once per frame
    void Update()
    {
        // Check Stun
        if(isStuned == true && Time.time - startStunDuration >= stunDuration)
        {
            pb.info.PlayerCanMove(true);
            isStuned = false;
        }

        if(isInmune == true && Time.time - startInmuneDuration >= inmuneDuration)
        {
            pb.info.IsInmune(false);
            isInmune = false;
            isFlashing = false;
            // The flash value is reset to 0 so the sprite does not stay stuck partly white when
            // flashing stops.
            transform.GetChild(0).GetComponent<Renderer>().material.SetFloat("_FlashAmount", 0f);
        }

        if(isHasted == true && Time.time - startHasteDuration >= hasteDuration)
        {
            // The isHasted guard means extraSpeed was added only once, so subtracting it once
            // restores the speed: with speed 5 and extraSpeed 3, the player runs at 8 and then
            // returns to 5.
            pb.info.ChangeSpeed(pb.info.GetSpeed() - extraSpeed);
            isHasted = false;
        }

        if(isHuasca == true && Time.time - startHuascaDuration >= huascaDuration)
        {
            pb.info.ChangeDrunkSpeed(pb.info.GetDrunkSpeed() - extraHuascaSpeed);
            isHuasca = false;
        }

        FlashWhite();
    }

    public void StunActor()
    {
        // Stuns do not stack; a second stun only restarts the full stunDuration from now.
        if (isStuned == false)
        {
            pb.info.PlayerCanMove(false);
            startStunDuration = Time.time;
            isStuned = true;
        }
        else
            startStunDuration = Time.time;
    }

    public void InmuneActor()
    {
        if (isInmune == false)
        {
            pb.info.IsInmune(true);
            isFlashing = true;
            startInmuneDuration = Time.time;
            isInmune = true;
        }
        else
            startInmuneDuration = Time.time;
    }

    public void HasteActor()
    {
        if (isHasted == false)
        {
            pb.info.ChangeSpeed(pb.info.GetSpeed() + extraSpeed);
            startHasteDuration = Time.time;
            isHasted = true;
        }
        else
            startHasteDuration = Time.time;
    }

    public void HuascarActor()
    {
        if (isHuasca == false)
        {
            pb.info.ChangeDrunkSpeed(pb.info.GetDrunkSpeed() + extraHuascaSpeed);
            startHuascaDuration = Time.time;
            isHuasca = true;
        }
        else
            startHuascaDuration = Time.time;
    }

    void FlashWhite()
    {
        if(isFlashing == true)
        {
            // Sin of time times 10 is clamped to 0 to 1, so the negative half of each wave stays
            // at 0. The sprite flashes about every 0.63 seconds and is white for roughly half of
            // each cycle.
            transform.GetChild(0).GetComponent<Renderer>().material.SetFloat("_FlashAmount", Mathf.Clamp01(Mathf.Sin(Time.time * 10)));
        }
    }
}
