using UnityEngine;

public class ActivateHuasca : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player") == true)
        {
            Debug.LogWarning("The player has activated a Huasca trap");
            // Every Player-tagged collider must carry a StatusBar; repeated triggers only restart
            // the Huasca timer.
            col.GetComponent<StatusBar>().HuascarActor();
        }
    }
}
