/*
 * Grows a shockwave outward and destroys it after explosionDuration seconds. Any Player other than
 * its originPlayer that enters it, and is not immune, is stunned. For example, with explosionSpeed
 * 4 and explosionDuration 0.5, the scale grows by about 2 units before the object is removed.
 */
using UnityEngine;

public class Shockwave : MonoBehaviour
{
    float currentTimer = 0;  
    public float explosionDuration;
    public float explosionSpeed;

    public GameObject originPlayer;

    // Update is called once per frame
    void Update()
    {
        currentTimer += Time.deltaTime;

        if (currentTimer < explosionDuration)
        {
            transform.localScale += new Vector3(explosionSpeed, explosionSpeed, 0) * Time.deltaTime;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Players are compared by name, which works because the two players are named Player1 and
        // Player2.
        if(col.CompareTag("Player") == true && col.name != originPlayer.name && col.GetComponent<PlayerBehaviour>().info.GetIsInmune() == false)
        {
            col.GetComponent<StatusBar>().StunActor();
        }
    }
}
