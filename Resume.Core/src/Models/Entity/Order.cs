/*
 * Stores an order for one subject and keeps its shopping cart resources as a JSON string that
 * OrderResource parses.
 */
namespace Resume.Core.Models.Entity
{
    public class Order
    {
        public int Id { get; set; }
        public string Sub { get; set; }

        /// <summary>
        /// Starts as an empty JSON array, which parses to an empty list.
        /// </summary>
        public string JSListOfShoppingCartResource { get; set; } = "[]";

        private Order()
        {

        }

        public Order(string sub)
        {
            Sub = sub;

        }

    }
}
