/*
 * Makes a hidden hazard appear timeToStart seconds after Start, with its sprite and collider
 * enabled. After timeToDestroy more seconds the collider turns off while the sprite stays visible.
 * For example, with timeToStart 2 and timeToDestroy 1, the hazard appears at 2 seconds and stops
 * colliding at 3.
 */
using UnityEngine;

public class CrashAndDestroy : MonoBehaviour
{
    public float timeToStart;
    public float timeToDestroy;

    private float startedTime;
    
    // Start is called before the first frame update
    void Start()
    {
        StartTimer();
    }

    // Update is called once per frame
    void Update()
    {
        CheckTimer();
    }

    public void CheckTimer()
    {
        if(Time.time - startedTime >= timeToStart)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            // Both steps run in the same frame after expiry: the collider is re-enabled above and
            // then disabled here, so it ends each frame off.
            if(Time.time - startedTime >= timeToStart + timeToDestroy)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Public, so calling it again restarts the whole appear-and-disable cycle from now.
    /// </summary>
    public void StartTimer()
    {
        startedTime = Time.time;
    }
}
