/*
 * Runs the in-game HUD. Each frame it shows each player's held power-up as a sprite and copies the
 * winner text from GameManagerScript on the same object. restartButton reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameUI : MonoBehaviour
{
    public GameObject GameGUIPanel;

    public GameObject leftPowerUpImage;
    public GameObject rightPowerUpImage;

    [Header("PowerUp Sprites")]
    public Sprite immunityPowerUp;
    public Sprite speedPowerUp;
    public Sprite stunPowerUp;
    public Sprite huascaPowerUp;
    public Sprite nullPowerUp;

    /// <summary>
    /// Filled in Awake, and SetPowerUpSprites reads indexes 0 and 1, so two active Player objects
    /// must exist at Awake. Left and right follow the order FindGameObjectsWithTag returns them in.
    /// </summary>
    private GameObject[] players;

    [Header("Win Panel")]
    public GameObject winText;
    public GameObject winPanel;

    private void Awake()
    {
        players = GameObject.FindGameObjectsWithTag("Player");
    }

    void Start()
    {
        GameGUIPanel.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        SetPowerUpSprites();
        // Until a player wins, winner holds no text, so the label stays blank; after that it shows
        // the result line.
        winText.GetComponent<Text>().text = GetComponent<GameManagerScript>().winner;
    }

    /// <summary>
    /// The Throw power-up shows the huasca sprite; None and any unlisted value fall to default and
    /// show nullPowerUp.
    /// </summary>
    void SetPowerUpSprites()
    {
        switch (players[0].GetComponent<Inventory>().currentPower)
        {
            case PowerUpPickUp.PowerUp.Inmunity:
                leftPowerUpImage.GetComponent<Image>().sprite = immunityPowerUp;
                break;
            case PowerUpPickUp.PowerUp.SpeedBoost:
                leftPowerUpImage.GetComponent<Image>().sprite = speedPowerUp;
                break;
            case PowerUpPickUp.PowerUp.Stun:
                leftPowerUpImage.GetComponent<Image>().sprite = stunPowerUp;
                break;
            case PowerUpPickUp.PowerUp.Throw:
                leftPowerUpImage.GetComponent<Image>().sprite = huascaPowerUp;
                break;
            default:
                leftPowerUpImage.GetComponent<Image>().sprite = nullPowerUp;
                break;
        }
        switch (players[1].GetComponent<Inventory>().currentPower)
        {
            case PowerUpPickUp.PowerUp.Inmunity:
                rightPowerUpImage.GetComponent<Image>().sprite = immunityPowerUp;
                break;
            case PowerUpPickUp.PowerUp.SpeedBoost:
                rightPowerUpImage.GetComponent<Image>().sprite = speedPowerUp;
                break;
            case PowerUpPickUp.PowerUp.Stun:
                rightPowerUpImage.GetComponent<Image>().sprite = stunPowerUp;
                break;
            case PowerUpPickUp.PowerUp.Throw:
                rightPowerUpImage.GetComponent<Image>().sprite = huascaPowerUp;
                break;
            default:
                rightPowerUpImage.GetComponent<Image>().sprite = nullPowerUp;
                break;
        }
    }

    public void restartButton()
    {
        // Scene index 0 is also what MenuManager.TwoPlayerGame loads.
        SceneManager.LoadScene(0);
    }
}
