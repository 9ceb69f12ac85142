/*
 * Puts a lock over five menu mode buttons, each opening one hidden purchase panel with buy,
 * restore and close buttons. The same five buttons go to the IAP component as locked items. It
 * also adds an advert banner to the settings that reacts to both side buttons.
 */
using System.Collections.Generic;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>The premium modes' locks, the purchase panel, the IAP list and the advert banner.</summary>
    static partial void BuildPremium()
    {
        var purchase = Obj("Premium", menu, active: false);
        var store = purchase.AddComponent<InAppButtons>();
        Btn("BuyPremium", purchase, store.buyPremium);
        Btn("RestorePurchases", purchase, store.checkPurchases);
        Btn("ClosePremium", purchase, Close(purchase));

        var premiumModes = new List<Button> { tournamentButton, careerButton, targetPracticeButton, dailyTrainerButton, bonusTrainingButton };
        Obj("IAP").AddComponent<IAP>().lockedItems = premiumModes;
        // modeNames pairs with premiumModes by index, so index 2 gives TargetPracticeButton the
        // caption "Target Practice".
        var modeNames = new[] { "Tournament", "Career", "Target Practice", "Daily Trainer", "Bonus Training" };
        for (int i = 0; i < premiumModes.Count; i++)
        {
            var mode = premiumModes[i];
            var lockOverlay = mode.gameObject.AddComponent<locked>();
            lockOverlay.mode = mode.gameObject;
            // The caption is a Text added onto the mode button's own object.
            lockOverlay.modeText = mode.gameObject.AddComponent<Text>();
            lockOverlay.modeText.text = modeNames[i];
            lockOverlay.colour = new Color(0.5f, 0.5f, 0.5f);
            // Each lock is a separate menu button, named by replacing Button with Lock
            // (TournamentButton gives TournamentLock).
            lockOverlay.lockButton = Btn(mode.name.Replace("Button", "Lock"), menu, Open(purchase)).gameObject;
        }

        var banner = Obj("Advert", settings);
        banner.AddComponent<Image>();
        var advert = banner.AddComponent<Advert>();
        // advertLogo and url each hold three entries.
        advert.advertLogo = new List<Sprite> { new Sprite { name = "Logo 1" }, new Sprite { name = "Logo 2" }, new Sprite { name = "Logo 3" } };
        advert.url = ListOf("https://ads.example/1", "https://ads.example/2", "https://ads.example/3");
        banner.AddComponent<Button>().onClick.AddListener(advert.goToSite);
        // Both side buttons call the same SideChange.
        rightButton.onClick.AddListener(advert.SideChange);
        leftButton.onClick.AddListener(advert.SideChange);
    }
}
