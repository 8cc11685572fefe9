/*
 * Represents one cart line built from an Item, adding a quantity and a computed line total; Map
 * converts a sequence of items into such lines.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Resume.Core.Models.Entity;

namespace Resume.Core.Models.NonEntity
{
    public class CartItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Sub { get; set; }

        public decimal Price { get; set; }

        [Range(0, int.MaxValue)]
        public int Quantity { get; set; }

        /// <summary>
        /// Computed on each read, so 2.50 at quantity 3 yields 7.50; lines built from an Item start
        /// at quantity 0 and so total 0.
        /// </summary>
        public decimal CartItemTotal
        {
            get { return Price*Quantity; }
        }

        public CartItem()
        {
        }

        public CartItem(Item item)
        {
            Init(item);
        }

        private void Init(Item item)
        {
            Id = item.Id;
            Name = item.Name;
            Sub = item.Sub;
            Price = item.Price;
        }

        /// <summary>
        /// A null sequence yields an empty list rather than null.
        /// </summary>
        public static List<CartItem> Map(IEnumerable<Item> items)
        {
            var result = new List<CartItem>();

            if (items != null)
            {
                foreach (var item in items)
                {
                    result.Add(new CartItem(item));
                }
            }

            return result;
        }

        public override string ToString()
        {
            return string.Format("{0} ${1} x {2}: T:${3}", Name, Price, Quantity, CartItemTotal);
        }
    }
}
