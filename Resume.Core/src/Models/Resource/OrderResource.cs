/*
 * Turns an Order's stored JSON into a list of ShoppingCartResource objects.
 */
using Resume.Core.Models.Entity;
using Resume.Core.Models.NonEntity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Resume.Core.Models.Resource
{
    public class OrderResource
    {
        public int Id { get; set; }
        public List<ShoppingCartResource> ShoppingCartResources { get; set; } = new List<ShoppingCartResource>();
        public OrderResource()
        {

        }

        public OrderResource(Order order)
        {
            Init(order);
        }

        private void Init(Order order)
        {
            Id = order.Id;
            // Any parse exception yields an empty list instead of propagating. Malformed JSON
            // therefore gives an order with no carts rather than an error, and the Id is still
            // copied first.
            try
            {
                ShoppingCartResources = JsonConvert.DeserializeObject<List<ShoppingCartResource>>(order.JSListOfShoppingCartResource);
            }
            catch (System.Exception)
            {
                ShoppingCartResources = new List<ShoppingCartResource>();
            }
        }
    }
}
