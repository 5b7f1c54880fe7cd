/*
 * Sets a Player's sprite sortingOrder to orderInLayer when it enters this trigger, so zones can
 * move players in front of or behind scenery.
 */
using UnityEngine;

public class ChangeOrderInLayer : MonoBehaviour
{
    public int orderInLayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player") == true)
        {
            col.GetComponent<SpriteRenderer>().sortingOrder = orderInLayer;

            // Only the first child is updated, and only if a child exists.
            if(col.transform.childCount > 0)
            {
                col.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = orderInLayer;
            }
        }
    }
}
