// Stand-in for the Soomla.Store billing plug-in. It answers unpaid: a purchase is started and then
// cancelled, a restore finds nothing, and a balance stays 0 unless a test's own call to GiveItem
// sets it. No store is reached.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        VirtualGood[] GetGoods();
    }

    public class PurchasableVirtualItem
    {
        public readonly string Name, Description, ItemId;

        public PurchasableVirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class EquippableVG : VirtualGood
    {
        public EquippableVG(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class UpgradeVG : VirtualGood
    {
        public UpgradeVG(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCurrency { }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnMarketPurchaseCancelled, OnMarketRefund, OnItemPurchaseStarted;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
        public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
        public static Action OnBillingSupported, OnBillingNotSupported, OnRestoreTransactionsStarted;
        public static Action OnSoomlaStoreInitialized, OnIabServiceStarted, OnIabServiceStopped;
        public static Action<bool> OnRestoreTransactionsFinished;
        public static Action<string> OnUnexpectedErrorInStore;
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
    }

    public static class SoomlaStore
    {
        public static void Initialize(IStoreAssets storeAssets)
        {
            foreach (var good in storeAssets.GetGoods()) StoreInventory.goods[good.ItemId] = good;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }

        public static void RestoreTransactions()
        {
            StoreEvents.OnRestoreTransactionsStarted?.Invoke();
            Host.Print("Store: restore finished, no purchases to restore");
            StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
        }
    }

    public static class StoreInventory
    {
        internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();
        static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        /// <summary>
        /// An unknown item id throws KeyNotFoundException in this stub, where Soomla's
        /// StoreInventory throws its VirtualItemNotFoundException. BuyItem, GetItemBalance and
        /// GiveItem all look up their ids here.
        /// </summary>
        static VirtualGood Good(string itemId) =>
            goods.TryGetValue(itemId, out var good) ? good : throw new KeyNotFoundException("No store item " + itemId);

        public static int GetItemBalance(string itemId) => balances.TryGetValue(Good(itemId).ItemId, out var n) ? n : 0;

        public static void BuyItem(string itemId)
        {
            var good = Good(itemId);
            StoreEvents.OnMarketPurchaseStarted?.Invoke(good);
            Host.Print("Store: purchase of " + itemId + " cancelled, not paid");
            StoreEvents.OnMarketPurchaseCancelled?.Invoke(good);
        }

        /// <summary>Sets a paid balance; only a test's own call does this.</summary>
        public static void GiveItem(string itemId, int amount) => balances[Good(itemId).ItemId] = GetItemBalance(itemId) + amount;

        internal static void Reset()
        {
            goods.Clear();
            balances.Clear();
        }
    }
}
