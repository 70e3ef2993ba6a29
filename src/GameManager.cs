/*
 * Drives the menu and pause screens: it swaps panels, saves the chosen player in PlayerPrefs and
 * mirrors that choice in the UI, and runs a timed particle cycle. Awake publishes the static
 * instance, which the shop uses to refresh totalCash, and applies the saved player choice. Start
 * schedules the first particle effect after 60 seconds. Pausing sets Time.timeScale to 0, hides
 * the play objects and stops the particle timers. Resume and home both set the time scale back to
 * 1, and resume also restarts the particle cycle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the shop's buy methods read it without a null check.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Hidden on pause and shown on resume. Elements 2 and 3 must exist and are toggled against
    /// each other by SelectPlayer: 0 shows element 2, any other value shows element 3.
    /// </summary>
    public GameObject[] gameObjectToEnable;
    public GameObject pausePanel;
    public GameObject settingPanel;
    public GameObject leaderboardPanel;
    public GameObject shopPanel;
    public GameObject arrowImage, bladeImage;
    /// <summary>
    /// Needs at least two entries: resume turns on element 0 and pause turns on element 1, while
    /// the timed cycle picks any entry at random.
    /// </summary>
    public GameObject[] particalSystem;
    public GameObject topHEadImg;
    public GameObject musicSound;
    public Text totalCash;
    public Text highScore;
    public GameObject[] soundBtn;
    public GameObject[] musicBtn;
    public Text gameoverScore, gameoverBest;
    public GameObject cavasSetting;
    public GameObject[] twoPlayer;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        playerImageFun();
    }
    void Start()
    {
        Invoke("enableParticalFun", 60f);
        totalCash.text = PlayerPrefs.GetInt("TotalCash").ToString();
        highScore.text = PlayerPrefs.GetInt("scoreMax").ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// One step of a repeating cycle: a random effect stays on for 5 seconds, then
    /// disableParticalFun turns every effect off and schedules this method again 20 seconds later.
    /// </summary>
    public void enableParticalFun()
    {
        particalSystem[Random.Range(0, particalSystem.Length)].SetActive(true);
        Invoke("disableParticalFun", 5f);

    }
    public void disableParticalFun()
    {
        for (int i = 0; i < particalSystem.Length; i++)
        {
            particalSystem[i].SetActive(false);
        }
        Invoke("enableParticalFun", 20f);

    }
    public void playerSelectBtn(int valueNo)
    {
        PlayerPrefs.SetInt("SelectPlayer", valueNo);
        playerImageFun();
    }
    /// <summary>
    /// GetInt returns 0 when SelectPlayer was never saved, so a fresh install shows the arrow
    /// image.
    /// </summary>
    public void playerImageFun()
    {
        if (PlayerPrefs.GetInt("SelectPlayer") == 0)
        {
            arrowImage.SetActive(true);
            bladeImage.SetActive(false);
        }
        else
        {
            arrowImage.SetActive(false);
            bladeImage.SetActive(true);
        }
    }
    public void pauseBtn()
    {
        // Pausing is refused while the PaneLost panel is showing.
        if(Uimanager.instance.PaneLost.activeSelf)
        {
            return;
        }
        Time.timeScale =0f;
        pausePanel.SetActive(true);
        DisableAfterPlayBtn();
        // The first CancelInvoke stops any pending particle toggle. disableParticalFun then
        // schedules a new enable in 20 seconds, so the second CancelInvoke is needed to keep
        // particles from restarting during the pause.
        CancelInvoke();
        disableParticalFun();
        CancelInvoke();
        // Raised to 1 while paused; enableAfterPlayBtn sets it back to 0.
        cavasSetting.GetComponent<Canvas>().sortingOrder = 1;
        if(Advertisement.IsReady())
        Advertisement.Show();
    }
    public void resumeBtn()
    {
        Time.timeScale =1f;
        pausePanel.SetActive(false);
        enableAfterPlayBtn();
    }
    public void rateBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.arrowgame");
    }
    public void homeBtn()
    {
        // Time.timeScale is global and survives the scene reload, so it is reset here; otherwise a
        // reload after pausing would stay frozen.
        Time.timeScale = 1f;
		if(AdsManager.instance)
		{
			AdsManager.instance.destroy_banner();
		}
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void exitBtn()
    {

        Application.Quit();
    }
    public void settingBtn()
    {
        settingPanel.SetActive(true);
        twoPlayer[0].SetActive(false);
        twoPlayer[1].SetActive(false);
    }
    public void backBtn()
    {
        settingPanel.SetActive(false);
        leaderboardPanel.SetActive(false);
        // Checked before the shop is hidden below, so a banner is requested only when leaving the
        // shop. This pairs with shopBtn, which destroys the banner on entry.
        if (shopPanel.activeSelf)
        {
			if(AdsManager.instance)
			{
				AdsManager.instance.RequestBanner();
			}
        }
        shopPanel.SetActive(false);
        twoPlayer[0].SetActive(true);
        twoPlayer[1].SetActive(true);
    }
    public void leaderBordBtn()
    {
        leaderboardPanel.SetActive(true);
        twoPlayer[0].SetActive(false);
        twoPlayer[1].SetActive(false);
    }
    public void shopBtn()
    {
        shopPanel.SetActive(true);
        twoPlayer[0].SetActive(false);
        twoPlayer[1].SetActive(false);
		if(AdsManager.instance)
		{
			AdsManager.instance.destroy_banner();
		}
    }
    public void enableAfterPlayBtn()
    {
        for (int i = 0; i < gameObjectToEnable.Length; i++)
        {
            gameObjectToEnable[i].SetActive(true);
            cavasSetting.GetComponent<Canvas>().sortingOrder = 0;
            // This check runs inside the loop, so after the blanket enable the SelectPlayer choice
            // wins for elements 2 and 3. For example, SelectPlayer 1 leaves element 2 off and
            // element 3 on.
            if (PlayerPrefs.GetInt("SelectPlayer") == 0)
            {
                gameObjectToEnable[2].SetActive(true);
                gameObjectToEnable[3].SetActive(false);
            }
            else
            {
                gameObjectToEnable[2].SetActive(false);
                gameObjectToEnable[3].SetActive(true);
            }
        }
        particalSystem[1].SetActive(false);
        particalSystem[0].SetActive(true);
        // Restarts the particle cycle: after 8 seconds element 0 is cleared along with all the
        // others, and then the 20-second wait begins.
        Invoke("disableParticalFun", 8f);
    }
    public void DisableAfterPlayBtn()
    {
        for (int i = 0; i < gameObjectToEnable.Length; i++)
        {
            gameObjectToEnable[i].SetActive(false);
        }
        particalSystem[1].SetActive(true);
    }
    public void soundOnOff(int vals)
    {

        // Only swaps which of the two button images shows: 0 shows soundBtn[1], any other value
        // shows soundBtn[0]. Nothing is stored.
        if (vals == 0)
        {
            soundBtn[0].SetActive(false);
            soundBtn[1].SetActive(true);
        }
        else
        {
            soundBtn[0].SetActive(true);
            soundBtn[1].SetActive(false);
        }
    }
    public void musicOnOff(int vals)
    {
        // Same swap as soundOnOff, but it also turns the musicSound object off for 0 and on for
        // any other value.
        if (vals == 0)
        {
            musicBtn[0].SetActive(false);
            musicBtn[1].SetActive(true);
            musicSound.SetActive(false);
        }
        else
        {
            musicBtn[0].SetActive(true);
            musicBtn[1].SetActive(false);
            musicSound.SetActive(true);
        }
    }
}
