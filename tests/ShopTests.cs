/*
 * Opens the shop from the menu through the Play harness and checks its tabs, buying, default
 * ownership and selection. The checks use the ShopManger's objects and PlayerPrefs keys such as
 * RibbonBuyed2 and BladeBuyed3, whose numbers run one above the button index.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    ShopManger Shop => GameManager.instance.shopPanel.GetComponent<ShopManger>();

    [Fact]
    public void TabsSwitchPanels()
    {
        Run("click GameManager shopBtn", "wait 0.02", "click ShopPanel bladeBtnFun");
        Assert.True(Shop.bladePanel.activeSelf && Shop.bladeBtn[0].activeSelf && Shop.ribbonBtn[1].activeSelf);
        Assert.False(Shop.ribbonPanel.activeSelf || Shop.bladeBtn[1].activeSelf || Shop.ribbonBtn[0].activeSelf);
        Run("click ShopPanel ribbonBtnFun");
        Assert.True(Shop.ribbonPanel.activeSelf && Shop.ribbonBtn[0].activeSelf);
        Assert.False(Shop.bladePanel.activeSelf || Shop.ribbonBtn[1].activeSelf);
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWithEnoughCoins()
    {
        PlayerPrefs.SetInt("TotalCash", 150);
        // Ribbon 1 costs 100: 150 coins become 50, RibbonBuyed2 is set to 1 and its buy button
        // hides. Blade 2 is then refused at 50 coins, so nothing changes.
        Run("click GameManager shopBtn", "wait 0.02", "click ShopPanel buyBtnRibbon 1");
        Assert.Equal(1, PlayerPrefs.GetInt("RibbonBuyed2"));
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("50", GameManager.instance.totalCash.text);
        Assert.False(Shop.ribbonBuy[1].activeSelf);
        Run("click ShopPanel buyBtnBlade 2");
        Assert.Equal(0, PlayerPrefs.GetInt("BladeBuyed3"));
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Shop.bladeBuy[2].activeSelf);
    }

    [Fact]
    public void FirstItemsStayOwnedAndEarlierPurchasesStay()
    {
        // Opening the shop marks the first ribbon and the first blade as owned even over a saved
        // 0, and a saved BladeBuyed3 = 1 keeps that blade's buy button hidden.
        PlayerPrefs.SetInt("RibbonBuyed1", 0);
        PlayerPrefs.SetInt("BladeBuyed3", 1);
        Run("click GameManager shopBtn", "wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("RibbonBuyed1"));
        Assert.Equal(1, PlayerPrefs.GetInt("BladeBuyed1"));
        Assert.Equal(1, PlayerPrefs.GetInt("BladeBuyed3"));
        Assert.False(Shop.ribbonBuy[0].activeSelf || Shop.bladeBuy[0].activeSelf || Shop.bladeBuy[2].activeSelf);
        Assert.True(Shop.bladeBuy[1].activeSelf);
    }

    [Fact]
    public void ChosenItemsAreWornInTheNextRound()
    {
        // Selections are worn after going back, choosing player 1 and playing. Ribbon index 2
        // shows sprite Ribbon3 on the body and the menu image, and blade index 3 shows Blade4.
        Run("click GameManager shopBtn", "wait 0.02", "click ShopPanel selectBtnRibbon 2", "click ShopPanel selectBtnBlade 3");
        Assert.True(Shop.ribbonSelect[2].activeSelf && Shop.bladeSelect[3].activeSelf);
        Assert.False(Shop.ribbonSelect[0].activeSelf || Shop.bladeSelect[0].activeSelf);
        Run("click GameManager backBtn", "click GameManager playerSelectBtn 1", "click Uimanager playBtn", "wait 0.1");
        Assert.Equal("Ribbon3", Controil.instance.AllBody[0].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Ribbon3", GameManager.instance.GetComponent<Image>().sprite.name);
        Assert.Equal("Blade4", Controil.instance.bladeObject.GetComponent<SpriteRenderer>().sprite.name);
    }
}
