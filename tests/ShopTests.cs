/*
 * Checks the shop scripts against the progress data and the Soomla StoreInventory. ShopScene
 * builds a ShopManager with two power items and two upgrade items, its text and window objects,
 * and the menu controller it plays sounds through. Request creates ShopRequest buttons with a
 * request type and value. Tapping a button sends the message and then runs 0.3 s, so each
 * assertion sees the finished result. The other tests cover the in-level shop (buying time,
 * opening the shop, paying to skip a level) and the older windowed shop that buys ten items at a
 * time.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    GameDataManager data;
    ShopManager shop;

    static TextMesh Text(string name) => Obj(name, typeof(MeshRenderer)).AddComponent<TextMesh>();
    /// <summary>
    /// Name and icon texture both take the id, so the tests can tell which item is shown from the
    /// texture name.
    /// </summary>
    static shopItem Item(string id, int price, int value) => new shopItem { ID = id, Name = id, Price = price, Value = value, Icon = new Texture2D(id) };

    /// <summary>The menu's shop: ShopManager with its item display, windows and buttons, and the menu controller for click sounds.</summary>
    void ShopScene()
    {
        data = Progress();
        var controller = Obj("MenuController", typeof(AudioSource)).AddComponent<MainMenuControler>();
        controller._Camera = Obj("Main Camera").transform;
        Add<AdManager>("AdManager");
        shop = Add<ShopManager>("ShopManager");
        // Shield costs 1000 and gives 5 per purchase, and Magnet costs 2000 and gives 30. Upgrades
        // cost 3000 and 4000 and give 1 each.
        shop.PowerItems = new[] { Item("ShieldShop", 1000, 5), Item("MagnetShop", 2000, 30) };
        shop.UpdateItems = new[] { Item("PowerpuffShop", 3000, 1), Item("HeartShop", 4000, 1) };
        shop.ItemObject = Obj("Item", typeof(MeshRenderer));
        shop.Price = Text("Price"); shop.Name = Text("Name"); shop.CoinNumber = Text("Coins");
        shop.PowerNumber = Text("PowerNumber"); shop.OutOffCoin = Text("OutOfLimit");
        shop.CoinObject = Add<MeshRenderer>("Coin"); shop.Tick = Add<MeshRenderer>("Tick");
        shop.UnderPowerNumber = Add<MeshRenderer>("Under");
        shop.BuyObject = Obj("Buy"); shop.NoMoneyWindow = Obj("NoMoney", typeof(MeshRenderer));
        shop.BankWindow = Obj("Bank"); shop.FreeCoinWindow = Obj("FreeCoin");
        shop.BackBTN = Obj("BackBTN"); shop.ForwardBTN = Obj("ForwardBTN");
    }

    ShopRequest Request(string type, int value)
    {
        var r = Obj(type + value, typeof(MeshRenderer), typeof(AudioSource)).AddComponent<ShopRequest>();
        r.ShopManager = shop.gameObject; r.RequestType = type; r.RequestData = value;
        // Each request button gets three further ShopRequest buttons as its OffBTNs.
        r.OffBTNs = Enumerable.Range(0, 3).Select(i => Obj("Off" + i, typeof(MeshRenderer)).AddComponent<ShopRequest>().gameObject).ToArray();
        return r;
    }

    /// <summary>
    /// Unlike the menu tests' Tap, this one also runs 0.3 s, so each assertion sees the result of
    /// the tap.
    /// </summary>
    static void Tap(Component c, string message = "OnMouseDown") { c.SendMessage(message); Engine.RunSeconds(0.3f); }

    [Fact]
    public void ShopBuysPowerItemsUpToTheLimitAndUpgradesOnce()
    {
        ShopScene();
        data.Coins = 20000;
        var buy = Request("buy", 0);
        var next = Request("changeItem", 1);
        var back = Request("changeItem", -1);
        var upgrades = Request("changeType", 2);
        Engine.RunSeconds(0.6f);
        Assert.Equal("0/60", shop.PowerNumber.text);
        // One shield buy: 20000 − 1000 = 19000 coins, and the count goes from 0 to 5 of the 60
        // limit.
        Tap(buy);
        Assert.Equal(5, data.getItem("ShieldShop"));
        Assert.Equal(19000, data.Coins);
        Assert.Equal("19000", shop.CoinNumber.text);
        Assert.Equal("5/60", shop.PowerNumber.text);

        // From the first power item, a step of −1 wraps to the last one (Magnet), and +1 returns
        // to Shield.
        Tap(back);
        Assert.Equal("MagnetShop", shop.ItemObject.GetComponent<Renderer>().material.mainTexture.name);
        Tap(next);
        Assert.Equal("ShieldShop", shop.ItemObject.GetComponent<Renderer>().material.mainTexture.name);
        // At 60 the limit is full: a buy should show the limit text, turn the count red, and keep
        // the coins.
        data.setItem("ShieldShop", 60);
        Tap(buy);
        Assert.True(shop.OutOffCoin.GetComponent<Renderer>().enabled);
        Assert.Equal(Color.red, shop.PowerNumber.color);
        Assert.Equal(19000, data.Coins);

        // Type 2 switches to the upgrade list, which starts at Powerpuff for 3000. Buying it takes
        // coins from 19000 to 16000, shows the tick and hides the buy button, because an upgrade
        // is bought once.
        Tap(upgrades);
        Assert.Equal("3000", shop.Price.text);
        Tap(buy);
        Assert.Equal(1, data.getItem("PowerpuffShop"));
        Assert.Equal(16000, data.Coins);
        Assert.True(shop.Tick.enabled);
        Assert.False(shop.BuyObject.activeSelf);

        // With 100 coins the next upgrade (Heart, 4000) cannot be afforded. The no-money window
        // shows and hides again within 1.5 s, and nothing is given.
        data.Coins = 100;
        Tap(next);
        Tap(buy);
        Assert.True(shop.NoMoneyWindow.GetComponent<Renderer>().enabled);
        Engine.RunSeconds(1.5f);
        Assert.False(shop.NoMoneyWindow.GetComponent<Renderer>().enabled);
        Assert.Equal(0, data.getItem("HeartShop"));
        NoErrors();
    }

    [Fact]
    public void BankTabsAndCoinPacksThroughTheUnpaidStore()
    {
        ShopScene();
        data.Coins = 500;
        var bank = Request("changeType", 3);
        var free = Request("changeType", 4);
        var pack = Request("buyDollar", 2);
        var noAds = Request("buyDollar", 5);
        noAds.NoAds = true;
        Engine.RunSeconds(0.6f);
        // Type 3 opens the bank and hides the buy button. Type 4 switches to the free-coin window
        // and closes the bank.
        Tap(bank);
        Assert.True(shop.BankWindow.activeSelf);
        Assert.False(shop.BuyObject.activeSelf);
        Tap(free);
        Assert.True(shop.FreeCoinWindow.activeSelf && !shop.BankWindow.activeSelf);

        // The coin-pack purchase is sent to the store, but while payment is off the pack balance
        // stays 0 and the coins stay at 500.
        Tap(pack);
        Assert.Equal("coin_pack_2", StoreInventory.Requests.Last());
        Assert.Equal(0, StoreInventory.GetItemBalance("coin_pack_2"));
        Assert.Equal(500, data.Coins);
        Tap(noAds);
        Assert.True(noAds.GetComponent<Renderer>().enabled);

        // Once the store pays, the no-ads purchase gives a balance of 1 and hides its button. A
        // further tap sends no second paid request, so no_ads is requested twice in all.
        StoreInventory.Pay(true);
        Tap(noAds);
        Assert.Equal(1, StoreInventory.GetItemBalance("no_ads"));
        Assert.False(noAds.GetComponent<Renderer>().enabled);
        Tap(noAds);
        Assert.Equal(1, StoreInventory.Requests.Count(r => r == "no_ads") - 1);
    }

    [Fact]
    public void InLevelShopBuysPowerOrOpensTheShop()
    {
        data = Progress();
        data.Coins = 6000;
        var manager = Obj("ShopManager").AddComponent<GoToShopManager>();
        manager.CoinNumber = Add<GUIText>("CoinNumber");
        manager.NoCoin = Obj("NoCoin"); manager.LoseBack1 = Obj("Lose1"); manager.LoseBack2 = Obj("Lose2");
        manager.ShopObject = Obj("Shop");
        var page = Obj("Page"); page.transform.parent = manager.ShopObject.transform; page.SetActive(false);
        var power = Add<BuyPower>("BuyTime");
        power.ShopManager = manager.gameObject; power.ItemID = "TimeShop";
        power.LimitNumberText = Add<GUIText>("Limit"); power.CoinNumber = manager.CoinNumber;
        Engine.RunFrames(1);
        // Each time buy gives 15 for 5000 coins. From 6000 the first buy leaves 1000 and shows
        // 15/60.
        Assert.Equal("0/60", power.LimitNumberText.text);
        Tap(power, "OnMouseUp");
        Assert.Equal(15, data.TimeShop);
        Assert.Equal(1000, data.Coins);
        Assert.Equal("15/60", power.LimitNumberText.text);
        // The second buy cannot be paid with 1000 coins. It opens the shop page, hides the lose
        // backgrounds, and shows the no-coin notice, which goes away within 45 frames.
        Tap(power, "OnMouseUp");
        Assert.True(page.activeSelf);
        Assert.False(manager.LoseBack1.activeSelf);
        Assert.True(manager.NoCoin.activeSelf);
        Engine.RunFrames(45);
        Assert.False(manager.NoCoin.activeSelf);

        var gotoShop = Add<GOTo_Shop>("Pack3");
        gotoShop.ShopManager = manager.gameObject; gotoShop.ShopType = 3;
        var ign = Add<IGNShopBtn>("IGNShop");
        ign.ShopObject = manager.ShopObject; ign.LoseBack1 = manager.LoseBack1; ign.LoseBack2 = manager.LoseBack2; ign.NoCoin = manager.NoCoin;
        Engine.RunFrames(1);
        // Shop type 3 asks the store for coin pack 3. The pack is not paid, so the coin text stays
        // at 1000.
        Tap(gotoShop, "OnMouseUp");
        Assert.Equal("coin_pack_3", StoreInventory.Requests.Last());
        Assert.Equal("1000", manager.CoinNumber.text);
        page.SetActive(false);
        Tap(ign, "OnMouseUp");
        Assert.True(page.activeSelf);
        NoErrors();
    }

    [Fact]
    public void SkippingALevelCostsFiveThousandCoinsElseOpensTheShop()
    {
        Engine.Levels.AddRange(new[] { "Startup", "Menu", "Level2", "Level3" });
        data = Progress();
        data.initialize();
        // The skip button is tested in scene index 2 of the four scenes registered above.
        Application.LoadLevel(2);
        Engine.RunFrames(1);
        var manager = Obj("ShopManager").AddComponent<GoToShopManager>();
        manager.CoinNumber = Add<GUIText>("CoinNumber");
        manager.NoCoin = Obj("NoCoin"); manager.LoseBack1 = Obj("Lose1"); manager.LoseBack2 = Obj("Lose2");
        manager.ShopObject = Obj("Shop");
        var page = Obj("Page"); page.transform.parent = manager.ShopObject.transform; page.SetActive(false);
        var skip = Obj("Skip", typeof(GUITexture)).AddComponent<GoTo_Scape>();
        skip.ShopManager = manager.gameObject; skip.ShopObject = manager.ShopObject;
        // 4999 coins is one below the 5000 price. The button is still shown, but a tap opens the
        // shop and the level stays at 2.
        data.Coins = 4999;
        Engine.RunFrames(1);
        Assert.True(skip.GetComponent<GUITexture>().enabled);
        Tap(skip, "OnMouseUp");
        Assert.True(page.activeSelf);
        Assert.Equal(2, Application.loadedLevel);

        // With 5500 coins the skip takes 5000 and leaves 500. It loads level 3, stores score 1000
        // and one star for level 2, raises LevelCount to 3, and restores a time scale of 1.
        data.Coins = 5500;
        Time.timeScale = 0.5f;
        Tap(skip, "OnMouseUp");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(500, data.Coins);
        Assert.Equal(1000, data.getLevelScore(2));
        Assert.Equal(1, data.getLevelMedalStar(2));
        Assert.Equal(3, data.LevelCount);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OldShopBuysTenForThePriceOrSaysThereAreNotEnoughCoins()
    {
        data = Progress();
        data.Coins = 300;
        var coinNumber = Add<TextMesh>("CoinNumber");
        var window = Add<ShopWindow>("ShopWindow");
        var turbo = Add<ShopItem>("Turbo");
        turbo.ItemName = "TurboShop"; turbo.Price = 200; turbo.Tick = Obj("Tick");
        window.Items = new[] { turbo.gameObject };
        var menu = Add<ShopMenu>("ShopMenu");
        var buyMenu = Obj("BuyMenu"); buyMenu.SetActive(false);
        var open = Add<CoinShopBTN>("CoinShop"); open.BuyMenu = buyMenu;
        var close = Add<CloseBuyMenu>("Close"); close.BuyMenu = buyMenu;
        // Two frames let the shop menu write the coin count (300) and the items set their ticks.
        // No turbo has been bought yet, so the tick is off.
        Engine.RunFrames(2);
        Assert.Equal("300", coinNumber.text);
        Assert.False(turbo.Tick.activeSelf);

        turbo.SendMessage("OnMouseUp");
        Engine.RunFrames(1);
        Assert.Contains("200", GUI.Shown);
        // Pressing the confirm area in the GUI buys ten turbos for 200: 300 − 200 = 100 coins, the
        // text updates, and the tick shows.
        TapGui(420, 520, 260, 130, 1438, 900);
        Engine.RunFrames(1);
        Assert.Equal(10, data.getItem("TurboShop"));
        Assert.Equal(100, data.Coins);
        Assert.Equal("100", coinNumber.text);
        Assert.True(turbo.Tick.activeSelf);

        // With 100 coins the next turbo buy shows the not-enough-coins message. The second GUI
        // press closes it and leaves the coins unchanged.
        turbo.SendMessage("OnMouseUp");
        Engine.RunFrames(1);
        Assert.Contains("you don't have enough coins", GUI.Shown);
        TapGui(750, 520, 260, 130, 1438, 900);
        Engine.RunFrames(2);
        Assert.DoesNotContain("you don't have enough coins", GUI.Shown);
        Assert.Equal(100, data.Coins);

        open.SendMessage("OnMouseUp");
        Assert.True(buyMenu.activeSelf);
        close.SendMessage("OnMouseUp");
        Assert.False(buyMenu.activeSelf);

        var camera = Obj("Main Camera");
        // The camera starts at x = −20. The back button should pan it to x = 0 within two seconds,
        // with Shop.CamInMove set during the move and cleared at the end.
        camera.transform.position = new Vector3(-20, 0, -10);
        var back = Add<ShopBackMain>("ShopBack");
        Engine.RunFrames(1);
        back.SendMessage("OnMouseUp");
        Assert.True(Shop.CamInMove);
        Engine.RunSeconds(2);
        Assert.False(Shop.CamInMove);
        Assert.Equal(0, camera.transform.position.x, 0);
    }
}
