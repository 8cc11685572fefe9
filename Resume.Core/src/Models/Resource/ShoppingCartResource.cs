/*
 * Unpacks a ShoppingCart's JSON item list into CartItem objects, copies its other fields and adds
 * a computed grand total.
 */
using Resume.Core.Models.Entity;
using Resume.Core.Models.NonEntity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Resume.Core.Models.Resource
{
    public class ShoppingCartResource
    {
        public int Id { get; set; }
        public string Sub { get; set; }
        public string Ref { get; set; } = Guid.NewGuid().ToString();
        public string RefPayPal { get; set; }

        public List<CartItem> CartItems { get; set; } = new List<CartItem>();
        public DateTime TimeOfPurchase { get; set; }
        public bool IsPaid { get; set; }

        /// <summary>
        /// Recomputed on each read from the items' CartItemTotal values; an empty list gives 0.
        /// </summary>
        public decimal GrandTotal => CartItems.Sum(c => c.CartItemTotal);


        public ShoppingCartResource()
        {

        }

        public ShoppingCartResource(ShoppingCart shoppingCart)
        {
            Init(shoppingCart);
        }

        private void Init(ShoppingCart shoppingCart)
        {

            // Unlike OrderResource, a parse failure here is not caught and reaches the caller.
            CartItems = JsonConvert.DeserializeObject<List<CartItem>>(shoppingCart.JSListOfCartItem);
            Id = shoppingCart.Id;
            Sub = shoppingCart.Sub;
            Ref = shoppingCart.Ref;
            RefPayPal = shoppingCart.RefPayPal;
            TimeOfPurchase = shoppingCart.TimeOfPurchase;
            IsPaid = shoppingCart.IsPaid;
        }
    }
}
