/*
 * Flies a thrown object straight at another player. Start fixes the direction once, toward a
 * tagged player other than originPlayer. Update then moves it speed units a second until lifeTime
 * seconds have passed, and then destroys it. Touching any player but originPlayer calls
 * HuascarActor on that player's StatusBar and destroys the object early.
 */
using UnityEngine;

public class Throwable : MonoBehaviour
{
    float currentTimer = 0;
    Vector3 direction = Vector3.zero;
    public float speed;
    public float lifeTime;

    public GameObject originPlayer;

    void Start()
    {
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            // With several other players, the last one found sets the direction. With none, the
            // direction stays zero and the object waits out its lifeTime in place.
            if (player != originPlayer)
                direction = (player.transform.position - transform.position).normalized;
        }
    }

    // Update is called once per frame
    void Update()
    {
        currentTimer += Time.deltaTime;

        if (currentTimer < lifeTime)
        {
            transform.Translate(direction * speed * Time.deltaTime);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player") == true && col.gameObject != originPlayer)
        {
            col.GetComponent<StatusBar>().HuascarActor();
            Destroy(this.gameObject);
        }
    }
}
