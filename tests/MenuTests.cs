/*
 * Tests for menu screens: launch, top bars, helicopter store, arsenal, discount offer, fuel pop-up
 * and episode selection. Make builds each UI component and fills its unset public fields by
 * reflection, so the components find objects where the scene would give them. Tests drive the
 * screens through their public handlers or SendMessage. They check texts, active flags, saved
 * preferences and what the test doubles recorded: shown ad placements, in-app requests, loaded
 * levels and unlocked achievements.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Launch, top bar, helicopter store, arsenal, discount, fuel pop-up, episodes.</summary>
public class MenuTests : SceneTest
{
    /// <summary>A live object with T, its unset public object fields filled as the scene would.</summary>
    internal static T Make<T>(string name) where T : Component
    {
        T c = new GameObject(name).AddComponent<T>();
        // Only public fields are visited, because GetFields with no flags returns public ones.
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            // Static fields and fields already holding a value are left alone. Value-type fields
            // are never null, so they are skipped too.
            if (f.IsStatic || f.GetValue(c) != null)
                continue;
            if (f.FieldType == typeof(GameObject))
                f.SetValue(c, new GameObject(f.Name));
            else if (f.FieldType.IsArray)
                f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                f.SetValue(c, typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes)
                    .MakeGenericMethod(f.FieldType).Invoke(new GameObject(f.Name), null));
        }
        return c;
    }

    [Fact]
    public void Launch_FillsFuelOnFirstLaunchOnlyLogsAndLoadsMenus()
    {
        Make<SplashScript>("Splash");
        // One step runs the splash logic once.
        Engine.Step();
        // On first launch fuel is filled to 100% and the first-launch flag is cleared; one ad
        // placement and the analytics flows are logged.
        Assert.Equal(1f, FuelManager.FuelPercentage);
        Assert.False(PlayerPreferenceManager.GetIsFirstLaunch());
        Assert.Equal(new[] { "game_launch" }, AdManager.ShownPlacements);
        Assert.Equal("Splash", GAEventLogger.TutorialFlow);
        Assert.Equal("Splash/MainScreen", GAEventLogger.MainGameFlow);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal("Menus", Application.LastLoadedLevel);

        // Fuel is stored out of 100, so 50 reads as 0.5. A second launch keeps it instead of
        // refilling.
        PlayerPrefs.SetFloat("Fuel", 50f);
        Make<SplashScript>("Splash");
        Engine.Step();
        Assert.Equal(0.5f, FuelManager.FuelPercentage);
    }

    [Fact]
    public void TopBar_ShowsStoreChangesAndLevelsUpWhenTheBarFills()
    {
        // Fuel 40 is expected to show as an energy bar scale of 0.4 after the steps below.
        PlayerPrefs.SetFloat("Fuel", 40f);
        TopbarUIManager bar = Make<TopbarUIManager>("TopBar");
        bar.OnAppear();
        Assert.Equal("1", bar.Level.text);

        // The results screen's values reach the bar at once: 250 cash, and 7 coins added through
        // PreferenceManager.
        Make<FailCompleteUIManager>("Results").SetResults(0, 0, 0, 0, 100, 0, 250, FailCompleteUIManager.WinFailContext.WIN);
        PreferenceManager.addCoins(7);
        Assert.Equal("250", bar.Cash.text);
        Assert.Equal("7", bar.Coin.text);

        // Over 60 steps the level bar fills. The level goes from 1 to 2, and the saved percentage
        // and the bar scale return to 0.
        Engine.Step(60);
        Assert.Equal(0.4f, bar.EnergyBar.transform.localScale.x, 3);
        Assert.Equal("2", bar.Level.text);
        Assert.Equal(0f, PlayerPreferenceManager.GetPercentageLevelUpBar());
        Assert.Equal(0f, bar.LevelBar.transform.localScale.x, 3);
    }

    [Fact]
    public void TopBarButtons_PayTheLikeOnceMuteAskForAdRemovalAndSlide()
    {
        TopBar bar = Make<TopBar>("TopBar");
        bar.OnFaceBookButtonPressed();
        // Pressed twice, the like button pays its reward only once.
        bar.OnFaceBookButtonPressed();
        Assert.Equal(Constant.FB_LIKE_CASH_REWARD, PlayerPreferenceManager.GetCash());
        Assert.Equal("https://www.facebook.com/studiopage", Application.LastOpenedURL);

        SoundManager sound = Constant.getSoundManager();
        int played = sound.PlayedCount;
        // The first mute press silences playSound so the count stays the same; the second press
        // restores it.
        bar.OnMuteButtonPressed();
        sound.playSound(Constant.Sounds.FIRE1);
        Assert.Equal(played, sound.PlayedCount);
        bar.OnMuteButtonPressed();
        sound.playSound(Constant.Sounds.FIRE1);
        Assert.Equal(played + 1, sound.PlayedCount);

        // The close button sends a single AdRemoval purchase request.
        bar.OnCloseButtonPressed();
        Assert.Equal(new[] { "AdRemoval" }, InAppHandler.Requests);

        // The state is read through the indexer before pressing, so the speed change can be
        // observed on it.
        AnimationState slide = bar.gameObject.AddComponent<Animation>()["TopBarSlideIn"];
        // Each press reverses the slide direction: speed -1 with the left-arrow sprite, then 1.
        bar.OnSlideInButtonPressed();
        Assert.Equal(-1f, slide.speed);
        Assert.Equal(bar.slideInButton.GetSpriteIdByName("multi-buttons-bg_arrow_left"), bar.slideInButton.spriteId);
        bar.OnSlideInButtonPressed();
        Assert.Equal(1f, slide.speed);
    }

    static StoreUIManager Store()
    {
        StoreUIManager store = Make<StoreUIManager>("Store");
        // The spec panel needs this script for the store's show and hide calls.
        store.SpecPanel.AddComponent<AppearDisappearScript>();
        store._UIManager.MainMenu = new GameObject("MainMenu").AddComponent<UIManagerComponent>();
        // The main menu and current panel are set so Select can go back to the main menu.
        store._UIManager.CurrentPanel = store;
        // Index 0 and index 1 are the models the test expects the store to toggle for LittleBird
        // and Kawasaki.
        store._WorkshopUIManager.helicopters = new[] { new GameObject("LittleBird"), new GameObject("Kawasaki") };
        return store;
    }

    [Fact]
    public void Store_BuyPaysGoldAndSelectFliesTheHeli()
    {
        StoreUIManager store = Store();
        // The level is raised by 2 and 150 gold is added.
        PlayerPreferenceManager.IncrementCurrentLevel(2);
        PlayerPreferenceManager.AddGold(150);
        store.OnAppear();
        // The default heli on appear shows "N/A" as its price.
        Assert.Equal("N/A", store.Price.text);
        Assert.True(store.littlebird1.activeSelf);

        store.SelectHeli(StoreUIManager.StoreHeliType.APACHE);
        // The Apache is locked below level 10, so the buy button is hidden.
        Assert.Equal("MUST BE AT LEVEL 10 OR ABOVE", store.ProblemStatement.text);
        Assert.False(store.BuyButton.activeSelf);

        // Three helis are marked bought so that buying the Kawasaki completes the set and unlocks
        // the achievement.
        PlayerPreferenceManager.SetHeliBought(StoreUIManager.StoreHeliType.LITTLEBIRD);
        PlayerPreferenceManager.SetHeliBought(StoreUIManager.StoreHeliType.HIND);
        PlayerPreferenceManager.SetHeliBought(StoreUIManager.StoreHeliType.APACHE);
        store.SelectHeli(StoreUIManager.StoreHeliType.KAWASAKI);
        Assert.Equal("100", store.Price.text);
        Assert.False(store._WorkshopUIManager.helicopters[0].activeSelf);
        Assert.True(store._WorkshopUIManager.helicopters[1].activeSelf);
        store.Buy();
        // 150 - 100 = 50 gold left after buying.
        Assert.Equal(50, PlayerPreferenceManager.GetGold());
        Assert.True(store.SelectButton.activeSelf);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_BUY_ALL_HELI" }, PlayServicesManager.UnlockedAchievements);

        store.Select();
        // Select saves the choice, shows the main menu and hides the store.
        Assert.Equal(StoreUIManager.StoreHeliType.KAWASAKI, Constant.CachedSelectedHeli);
        Assert.True(store._UIManager.MainMenu.gameObject.activeSelf);
        Assert.False(store.gameObject.activeSelf);
    }

    [Fact]
    public void Store_BuyWithTooLittleGoldAsksTheStoreForTheShortfall()
    {
        StoreUIManager store = Store();
        PlayerPreferenceManager.IncrementCurrentLevel(5);
        PlayerPreferenceManager.AddGold(320);
        store.SelectHeli(StoreUIManager.StoreHeliType.HIND);
        store.Buy();
        // The Hind request is for 180 gold, the gap between its price and the 320 held; gold and
        // ownership stay unchanged.
        Assert.Equal(new[] { "180 GOLD" }, InAppHandler.Requests);
        Assert.Equal(320, PlayerPreferenceManager.GetGold());
        Assert.False(PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.HIND));
    }

    [Fact]
    public void Arsenal_BuysWithEnoughCashElseSlidesInTheInAppScreen()
    {
        const Constant.Player_Secondary_Weapon_Type wingmen = Constant.Player_Secondary_Weapon_Type.Wingmen;
        SecondarySelectionHandler arsenal = Make<SecondarySelectionHandler>("Arsenal");
        Cannon gun = new GameObject("gun").AddComponent<Cannon>();
        gun.bulletPrefab = Engine.Prefab("bullet").AddComponent<PlayerBullet>();
        arsenal.wingmen.AddComponent<WingMen>().guns = new[] { gun };

        // Previewing wingmen activates them and turns their guns on. The price is 1500 and the buy
        // button shows.
        arsenal.setPlaneSecondary(wingmen);
        Assert.True(arsenal.wingmen.activeSelf);
        Assert.True(gun.isTriggerOn);
        Assert.True(arsenal.Buy.activeSelf);
        Assert.Equal("1500", arsenal.PriceText.text);
        arsenal.arsenalHAndler.secondarySelectionHandler = arsenal;
        // Selecting without buying leaves the secondary weapon at None.
        arsenal.arsenalHAndler.OnSelectButtonPressed();
        Assert.Equal(Constant.Player_Secondary_Weapon_Type.None, Constant.secondaryWeaponType);

        PreferenceManager.addCash(1000);
        // With 1000 of 1500, buying opens the in-app screen and hides the camera; no cash is
        // taken.
        arsenal.BuyWeapon(wingmen);
        Assert.True(arsenal.inAppScreen.activeSelf);
        Assert.False(arsenal.camera.activeSelf);
        Assert.Equal(1000, PreferenceManager.GetCash());
        // The camera comes back only after steps, not on the call itself.
        arsenal.EnableCamera();
        Engine.Step(60);
        Assert.True(arsenal.camera.activeSelf);

        PreferenceManager.addCash(500);
        // With exactly 1500 the purchase leaves 0 and records one bought. Selecting then equips
        // wingmen.
        arsenal.BuyWeapon(wingmen);
        Assert.Equal(0, PlayerPreferenceManager.GetCash());
        Assert.Equal(1, PreferenceManager.GetWeaponBought(wingmen));
        Assert.True(arsenal.selectText.gameObject.activeSelf);
        arsenal.arsenalHAndler.OnSelectButtonPressed();
        Assert.True(arsenal.selectedIcon.activeSelf);
        Assert.Equal(wingmen, Constant.secondaryWeaponType);
    }

    [Fact]
    public void Discount_ChargesTheDiscountedPriceOrSendsToTheArsenal()
    {
        DiscountPanelScript offer = Make<DiscountPanelScript>("Discount");
        offer.discountPercentage = 25;
        offer.showDetails(Constant.PlayerPlane.Heli2);
        // 25% off gives 1500, so the undiscounted price is 1500 / 0.75 = 2000.
        Assert.Equal("1500", offer.discounctedPrice.text);

        PreferenceManager.addCash(1000);
        // With 1000 the buy handler loads the Arsenal level and takes no cash.
        offer.gameObject.SendMessage("onBuyButtonPressed");
        Assert.Equal("Arsenal", Application.LastLoadedLevel);
        Assert.Equal(1000, PreferenceManager.GetCash());

        PreferenceManager.addCash(1000);
        offer.gameObject.SendMessage("onBuyButtonPressed");
        // With 2000, 1500 is charged, leaving 500, and the panel hides.
        Assert.Equal(500, PlayerPreferenceManager.GetCash());
        Assert.False(offer.gameObject.activeSelf);
    }

    [Fact]
    public void FuelPopUp_ShowsTheRefillTextOnlyWithEnoughFuel()
    {
        FuelRefillPopUp popUp = Make<FuelRefillPopUp>("FuelPopUp");
        popUp.messageText.text = "empty";
        // With no fuel the not-filled panel shows and the text is left as it was.
        popUp.load();
        Assert.True(popUp.fuelNotFilledPanel.activeSelf);
        Assert.Equal("empty", popUp.messageText.text);

        PlayerPrefs.SetFloat("Fuel", 50f);
        popUp.load();
        // At 50 fuel the message changes to the sufficient-fuel text.
        Assert.StartsWith("You have sufficient fuel", popUp.messageText.text);

        // A full refill through FuelManager switches to the filled panel.
        new GameObject("Fuel").AddComponent<FuelManager>().FillFuelInstanceBased();
        popUp.load();
        Assert.True(popUp.fuelFilledPanel.activeSelf);
        Assert.False(popUp.fuelNotFilledPanel.activeSelf);
    }

    [Fact]
    public void Episode_ButtonNameIsTheEpisodeAndNoHidesThePanel()
    {
        // The button's object name "3" is read as the episode number before the menu scene loads.
        new GameObject("3").AddComponent<EpisodeButtonScript>().onPlayPressed();
        Assert.Equal(3, Constant.CURRENT_EP);
        Assert.Equal("SceneMenu", Application.LastLoadedLevel);
        // The episode is static and shared, so it is put back for other tests.
        Constant.CURRENT_EP = 1;

        GameObject panel = new GameObject("EpisodeSwitch");
        panel.AddComponent<EpisodeSwitchController>();
        // NoPressed, called by name, deactivates the panel's own object.
        panel.SendMessage("NoPressed");
        Assert.False(panel.activeSelf);
    }
}
