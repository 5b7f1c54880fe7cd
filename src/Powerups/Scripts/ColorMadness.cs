using UnityEngine;

public class ColorMadness : MonoBehaviour
{
    public float timeToChange;
    private float timeStart;
    // Start is called before the first frame update
    void Start()
    {
        timeStart = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Elapsed time counts from the last change, so colors switch every timeToChange seconds,
        // even when ChangeColor is called directly.
        if(Time.time - timeStart >= timeToChange)
            ChangeColor();
    }

    public void ChangeColor()
    {
        GetComponent<SpriteRenderer>().color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        timeStart = Time.time;
    }
}
