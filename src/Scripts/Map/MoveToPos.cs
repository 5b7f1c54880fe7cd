/*
 * Moves this object toward the destination's position as it was at Start, at speed units per
 * second, and stops exactly there; later moves of the destination are ignored.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class MoveToPos : MonoBehaviour
{
    public Transform destination;
    Vector3 pos;
    public float speed;

    void Start()
    {
        pos = destination.position;
    }
    // Update is called once per frame
    void Update()
    {
        MoveToPosition();
    }

    public void MoveToPosition()
    {
        transform.position = Vector3.MoveTowards(transform.position, pos, speed * Time.deltaTime);
    }
}
