/*
 * Adds three small screens: a paged checkout table on fiveO opened by the board's checkout button,
 * a hint button on the menu that animates open with hidden text and its own close button, and a
 * ClearSave button in the settings.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>The checkout table on the board, the menu's hint, and clearing the save in the settings.</summary>
    static partial void BuildSmallScreens()
    {
        var checkoutPanel = Obj("Checkout", fiveO, active: false);
        var pages = checkoutPanel.AddComponent<checkout>();
        pages.checkoutTable = Obj("CheckoutTable", checkoutPanel).AddComponent<Image>();
        for (int i = 1; i <= 3; i++) pages.table.Add(new Sprite { name = "Checkout page " + i });
        // The table starts on the first of the three page sprites.
        pages.checkoutTable.sprite = pages.table[0];
        Btn("NextPage", checkoutPanel, pages.nextPage);
        Btn("PrevPage", checkoutPanel, pages.prevPage);
        Btn("CloseCheckout", checkoutPanel, Close(checkoutPanel));
        boardCheckoutButton.onClick.AddListener(Open(checkoutPanel));

        var hint = menu.AddComponent<hints>();
        var hintButton = Btn("HintButton", menu);
        var hintAnim = Anim(hintButton.gameObject, "hintIdle");
        // Open from hintIdle to hintMenuIdle is the only declared transition, and the button's
        // click fires it.
        hintAnim.DeclareTransition("hintIdle", "Open", true, "hintMenuIdle");
        hintButton.onClick.AddListener(() => hintAnim.SetTrigger("Open"));
        hint.hintButton = hintButton.gameObject;
        hint.hint = Label("HintText", hintButton.gameObject, "Pick a mode; premium modes unlock with the purchase");
        // The hint's Text starts disabled, so Game.Screen leaves it out until it is enabled.
        hint.hint.enabled = false;
        // CloseHint closes the whole hint button object, itself included.
        Btn("CloseHint", hintButton.gameObject, Close(hintButton.gameObject));
        // hints gets the two side buttons as its objects to hide.
        hint.objectsToHide = new[] { rightButton.gameObject, leftButton.gameObject };

        Btn("ClearSave", settings, app.clearSave);
    }
}
