/*
 * Tracks the score and whether a run is in play. playBtn starts a run by hiding the menu and
 * handing over to GameManager, and UpdateScore adds one point and refreshes the HUD label. OnLost
 * ends the run, shows the lost panel, saves a higher score under scoreMax, and copies the score,
 * best and TotalCash into GameManager's labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Uimanager : MonoBehaviour
{
    public static Uimanager instance;
    public GameObject PaneLost;
    public GameObject menu;
    public Transform positionplayer;
    public Text scoreText;
    public bool isPlay;
    public int score;

    void Awake()
    {
        instance = this;
    }

    public void playBtn()
    {
        isPlay = true;
        menu.SetActive(false);
        GameManager.instance.enableAfterPlayBtn();
    }

    public void UpdateScore()
    {
        score++;
        scoreText.text = score.ToString();
        SoundManager.Instance.GetSoundScore();
    }

    public void OnLost()
    {
        isPlay = false;
        PaneLost.SetActive(true);
        if (score > PlayerPrefs.GetInt("scoreMax"))
        {
            PlayerPrefs.SetInt("scoreMax", score);
            SoundManager.Instance.newBest.Play();
        }
        GameManager.instance.gameoverScore.text = score.ToString();
        GameManager.instance.gameoverBest.text = PlayerPrefs.GetInt("scoreMax").ToString();
        GameManager.instance.highScore.text = PlayerPrefs.GetInt("scoreMax").ToString();
        GameManager.instance.totalCash.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
}
