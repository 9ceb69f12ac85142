/*
 * Subscribes one method to each StoreEvents event it lists, all inside the constructor, so
 * creating an instance is the only step needed to start receiving store callbacks. Every handler
 * body is empty, so for now the class only connects the events to places where reactions can be
 * added.
 */
using System.Collections.Generic;
namespace Soomla.Store.Example
{
    public class ExampleEventHandler
    {
        /// <summary>
        /// Each construction adds its own delegates to the static StoreEvents events, and nothing
        /// here removes them, so every instance created stays referenced and each handler runs once
        /// per instance.
        /// </summary>
        public ExampleEventHandler()
        {
            // BasicCoreEvents Examples

            StoreEvents.OnMarketPurchase += onMarketPurchase;
            StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;

            StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
            StoreEvents.OnMarketRefund += onMarketRefund;

            StoreEvents.OnItemPurchased += onItemPurchased;
            StoreEvents.OnGoodEquipped += onGoodEquipped;
            StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
            StoreEvents.OnGoodUpgrade += onGoodUpgrade;

            StoreEvents.OnBillingSupported += onBillingSupported;
            StoreEvents.OnBillingNotSupported += onBillingNotSupported;

            StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;

            StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
            StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;

            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
            StoreEvents.OnIabServiceStarted += onIabServiceStarted;
            StoreEvents.OnIabServiceStopped += onIabServiceStopped;

            StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
            StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
            StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
        }



        /// <summary>
        /// Each handler's parameters must match its event's delegate type exactly, or the matching
        /// += line in the constructor fails to compile.
        /// </summary>
        public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) { }
        public void onMarketRefund(PurchasableVirtualItem pvi) { }

        public void onItemPurchased(PurchasableVirtualItem pvi, string payload) { }
        public void onGoodEquipped(EquippableVG good) { }
        public void onGoodUnequipped(EquippableVG good) { }
        public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) { }

        /// <summary>
        /// The billing handlers take no arguments, so code added here can only react to the event
        /// itself and must fetch any store state it needs.
        /// </summary>
        public void onBillingSupported() { }
        public void onBillingNotSupported() { }

        public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) { }
        public void onItemPurchaseStarted(PurchasableVirtualItem pvi) { }
        public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) { }
        public void onUnexpectedErrorInStore(string message) { }
        public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) { }
        public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) { }


        public void onRestoreTransactionsStarted() { }
        public void onRestoreTransactionsFinished(bool success) { }
        public void onSoomlaStoreInitialized() { }
        public void onIabServiceStarted() { }
        public void onIabServiceStopped() { }
    }
}
