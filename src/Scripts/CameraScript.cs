/*
 * Moves the camera vertically toward the players tagged Player. Those players are kept in a static
 * array, which GameManagerScript rebuilds through FindPlayers when a player is eliminated. With
 * one player the camera follows that player's height; with two it follows their average height. x
 * stays at 0 and z at -10.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public static GameObject[] players;

    private void Awake()
    {
        FindPlayers();
    }
    
    // Update is called once per frame
    private void Update()
    {
        // The array length picks the mode, and FindGameObjectsWithTag returns only active objects,
        // so deactivating an eliminated player before FindPlayers drops the count to one.
        if(players.Length == 1)
        {
            Vector3 movement = new Vector3(0, -Input.GetAxis("Vertical"), 0);
            // A Vertical value of 1 becomes -1 and is scaled to a target 5 units lower; lerping by
            // deltaTime closes part of the remaining gap each frame, which eases the motion.
            transform.position = Vector3.Lerp(transform.position, 
                  new Vector3(0, players[0].transform.position.y, -10) + (movement * 5), Time.deltaTime);
        }
        else if(players.Length == 2)
        {
            float midPosX = (players[0].transform.position.x + players[1].transform.position.x) / 2;
            float midPosY = (players[0].transform.position.y + players[1].transform.position.y) / 2;
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, midPosY, -10), Time.deltaTime);
        }
    }

    public static void FindPlayers()
    {
        players = GameObject.FindGameObjectsWithTag("Player");
    }
}
