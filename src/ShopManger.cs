/*
 * Runs a two-tab shop of ribbons and blades, four items each, keeping ownership, selection and
 * cash in PlayerPrefs. Item index 0 to 3 maps to key suffix 1 to 4. Start opens the ribbon tab,
 * seeds the keys with setPrefsifNot and then hides buy buttons for owned items. That order matters
 * because seeding marks the first item of each kind as owned. A purchase checks TotalCash against
 * the price, marks the item owned and deducts the cost. It then refreshes the cash label through
 * GameManager.instance and reruns offBuyBtn.
 */
using UnityEngine;

public class ShopManger : MonoBehaviour
{
    /// <summary>
    /// Two-state tab buttons: the open tab shows its element 0 and the closed tab shows its element
    /// 1.
    /// </summary>
    public GameObject[] ribbonBtn;
    public GameObject[] bladeBtn;
    public GameObject ribbonPanel, bladePanel;
    /// <summary>
    /// Shared by both kinds, so index n costs the same for a ribbon and for a blade.
    /// </summary>
    public int[] price;
    /// <summary>
    /// Buy buttons by item index; offBuyBtn only hides them and never shows them again.
    /// </summary>
    public GameObject[] ribbonBuy;
    public GameObject[] bladeBuy;
    public GameObject[] ribbonSelect;
    public GameObject[] bladeSelect;

    // Use this for initialization
    void Start()
    {
        ribbonBtn[0].SetActive(true);
        ribbonBtn[1].SetActive(false);
        bladeBtn[0].SetActive(false);
        bladeBtn[1].SetActive(true);

        ribbonPanel.SetActive(true);
        bladePanel.SetActive(false);

        setPrefsifNot();

        offBuyBtn();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ribbonBtnFun()
    {
        ribbonBtn[0].SetActive(true);
        ribbonBtn[1].SetActive(false);
        bladeBtn[0].SetActive(false);
        bladeBtn[1].SetActive(true);

        ribbonPanel.SetActive(true);
        bladePanel.SetActive(false);

    }
    public void bladeBtnFun()
    {
        ribbonBtn[0].SetActive(false);
        ribbonBtn[1].SetActive(true);
        bladeBtn[0].SetActive(true);
        bladeBtn[1].SetActive(false);

        ribbonPanel.SetActive(false);
        bladePanel.SetActive(true);

    }
    /// <summary>
    /// Item 1 of each kind is set to owned on every call. Items 2 to 4 are set to 0 only when their
    /// key is missing, so earlier purchases are kept. Both selection keys default to index 0.
    /// </summary>
    public void setPrefsifNot()
    {

        PlayerPrefs.SetInt("RibbonBuyed1", 1);
        if (!PlayerPrefs.HasKey("RibbonBuyed2"))
        {
            PlayerPrefs.SetInt("RibbonBuyed2", 0);
        }
        if (!PlayerPrefs.HasKey("RibbonBuyed3"))
        {
            PlayerPrefs.SetInt("RibbonBuyed3", 0);
        }
        if (!PlayerPrefs.HasKey("RibbonBuyed4"))
        {
            PlayerPrefs.SetInt("RibbonBuyed4", 0);
        }

        PlayerPrefs.SetInt("BladeBuyed1", 1);
        if (!PlayerPrefs.HasKey("BladeBuyed2"))
        {
            PlayerPrefs.SetInt("BladeBuyed2", 0);
        }
        if (!PlayerPrefs.HasKey("BladeBuyed3"))
        {
            PlayerPrefs.SetInt("BladeBuyed3", 0);
        }
        if (!PlayerPrefs.HasKey("BladeBuyed4"))
        {
            PlayerPrefs.SetInt("BladeBuyed4", 0);
        }




        if (!PlayerPrefs.HasKey("RibbonSelected"))
        {
            PlayerPrefs.SetInt("RibbonSelected", 0);
        }
        if (!PlayerPrefs.HasKey("BladeSelected"))
        {
            PlayerPrefs.SetInt("BladeSelected", 0);
        }
    }
    /// <summary>
    /// Saves the index and then moves the single active marker to it. val must be a valid
    /// ribbonSelect index; otherwise the last line throws after the preference has already been
    /// saved.
    /// </summary>
    public void selectBtnRibbon(int val)
    {
        PlayerPrefs.SetInt("RibbonSelected", val);

        for (int i = 0; i < ribbonSelect.Length; i++)
        {
            ribbonSelect[i].SetActive(false);
        }
        ribbonSelect[val].SetActive(true);
    }
    public void selectBtnBlade(int val)
    {
        PlayerPrefs.SetInt("BladeSelected", val);

        for (int i = 0; i < bladeSelect.Length; i++)
        {
            bladeSelect[i].SetActive(false);
        }
        bladeSelect[val].SetActive(true);

    }
    /// <summary>
    /// A value of 1 means owned. A missing key reads as 0, so that item's buy button stays visible.
    /// </summary>
    public void offBuyBtn()
    {
        if (PlayerPrefs.GetInt("RibbonBuyed1") == 1)
        {
            ribbonBuy[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("RibbonBuyed2") == 1)
        {
            ribbonBuy[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("RibbonBuyed3") == 1)
        {
            ribbonBuy[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("RibbonBuyed4") == 1)
        {
            ribbonBuy[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("BladeBuyed1") == 1)
        {
            bladeBuy[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("BladeBuyed2") == 1)
        {
            bladeBuy[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("BladeBuyed3") == 1)
        {
            bladeBuy[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("BladeBuyed4") == 1)
        {
            bladeBuy[3].SetActive(false);
        }

    }
    public void buyBtnRibbon(int val)
    {

        // Each branch tests val first, so a val outside 0 to 3 matches none, never indexes price
        // and only refreshes the label. Example: with TotalCash 500 and price[2] 300, val 2 sets
        // RibbonBuyed3 to 1 and leaves 200; with TotalCash 250, nothing changes.
        if (val == 0 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("RibbonBuyed1", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }
        if (val == 1 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("RibbonBuyed2", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }
        if (val == 2 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("RibbonBuyed3", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }
        if (val == 3 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("RibbonBuyed4", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }


        // Relies on GameManager.instance having been set by GameManager's Awake.
        GameManager.instance.totalCash.text = PlayerPrefs.GetInt("TotalCash").ToString();
        offBuyBtn();
    }
    public void buyBtnBlade(int val)
    {

        // Same flow as buyBtnRibbon, but it writes the BladeBuyed keys.
        if (val == 0 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("BladeBuyed1", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }
        if (val == 1 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("BladeBuyed2", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }
        if (val == 2 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("BladeBuyed3", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }
        if (val == 3 && PlayerPrefs.GetInt("TotalCash") >= price[val])
        {
            PlayerPrefs.SetInt("BladeBuyed4", 1);

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price[val]);
        }

        GameManager.instance.totalCash.text = PlayerPrefs.GetInt("TotalCash").ToString();
        offBuyBtn();
    }

}
