// Stand-in for the Soomla store (in-app billing). The store is not rebuilt: it answers unpaid, so BuyItem buys
// nothing unless a test's own call to Pay(true) has set it to pay. GiveItem and GetItemBalance keep a real balance.
using System.Collections.Generic;

namespace Soomla.Store
{
    public class VirtualItem
    {
        public string Name, Description, ItemId;
        public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
    }

    public static class StoreInventory
    {
        static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
        static bool pays;
        /// <summary>The item ids of every purchase asked for, paid or not.</summary>
        public static readonly List<string> Requests = new List<string>();

        /// <summary>Tests only: whether purchases are paid. Off until a test sets it.</summary>
        public static void Pay(bool paid) => pays = paid;
        public static void Reset() { balances.Clear(); Requests.Clear(); pays = false; }

        public static void BuyItem(string itemId)
        {
            Requests.Add(itemId);
            if (pays) GiveItem(itemId, 1);
        }
        public static void GiveItem(string itemId, int amount) => balances[itemId] = GetItemBalance(itemId) + amount;
        /// <summary>
        /// An unknown item id reads as 0 here, where Soomla throws VirtualItemNotFoundException.
        /// </summary>
        public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out int n) ? n : 0;
    }
}
