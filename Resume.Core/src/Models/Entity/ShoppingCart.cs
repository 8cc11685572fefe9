/*
 * Keeps a cart's items as a JSON string. Each change deserializes the list, edits it, writes it
 * back and then awaits a save callback from the caller. Add and remove both run through
 * AddOrRemoveCartItem, so the string, not a live list, is the only stored item state.
 */
using Resume.Core.Models.NonEntity;
using Utilities.Extentions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Resume.Core.Models.Entity
{
    public class ShoppingCart
    {
        public int Id { get; set; }
        public string Sub { get; set; }
        /// <summary>
        /// Each new cart gets a fresh GUID reference, and ClearShoppingCart replaces it, so a
        /// cleared cart no longer carries the old one.
        /// </summary>
        public string Ref { get; set; } = Guid.NewGuid().ToString();
        public string RefPayPal { get; set; }
        public string JSListOfCartItem { get; set; } = "[]";
        public DateTime TimeOfPurchase { get; set; }
        public bool IsPaid { get; set; }

        public ShoppingCart(string sub)
        {
            Sub = sub;
        }

        public async Task ClearShoppingCart(Func<Task> saveCurrentShoppingCartAsync)
        {
            JSListOfCartItem = "[]";
            Ref = Guid.NewGuid().ToString();
            TimeOfPurchase = default;
            IsPaid = false;

            // A null callback skips saving here, whereas the add and remove paths call it
            // unconditionally.
            if (saveCurrentShoppingCartAsync != null)
                await saveCurrentShoppingCartAsync();
        }

        public async Task AddCartItem(Item item, int quantity, Func<Task> saveCurrentShoppingCartAsync)
        {
            await AddOrRemoveCartItem(cartItems =>
            {
                cartItems.Add(new CartItem(item) { Quantity = quantity });
                JSListOfCartItem = cartItems.ToStringJson();
            },

            saveCurrentShoppingCartAsync);
        }

        public async Task RemoveCartItem(int id, int position, Func<Task> saveCurrentShoppingCartAsync)
        {
            await AddOrRemoveCartItem(cartItems =>
            {
                // Removes an item only when position is in range and the item there has the
                // expected Id. With three items, position 1 holding Id 7 is removed, while
                // position 3 or a different Id leaves the list unchanged.
                if (cartItems.IsNotNull())
                    if(cartItems.Count > position && cartItems[position].Id == id)
                        cartItems.RemoveAt(position);

                JSListOfCartItem = cartItems.ToStringJson();
            },

            saveCurrentShoppingCartAsync);
        }

        private async Task AddOrRemoveCartItem(Action<List<CartItem>> processCartItems, Func<Task> saveCurrentShoppingCartAsync)
        {
            List<CartItem> cartItems = JsonConvert.DeserializeObject<List<CartItem>>(JSListOfCartItem);
            processCartItems(cartItems);

            // Runs after the edit, so the callback sees the updated JSON string; it must not be
            // null.
            await saveCurrentShoppingCartAsync();
        }
    }
}
