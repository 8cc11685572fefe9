/*
 * Defines a purchasable item with an owner, a price and a soft-delete flag, validated through data
 * annotation attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace Resume.Core.Models.Entity
{
    public class Item
    {
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        [Required]
        public string Sub { get; set; }
        /// <summary>
        /// This is checked only when data-annotation validation runs. The constructor accepts any
        /// price, so 0.25 is stored until validated.
        /// </summary>
        [Range(0.50d, int.MaxValue, ErrorMessage = "Please enter a valid price greater than US$0.50")]
        public decimal Price { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Leaves Name and Sub null; code outside the class can reach it only through reflection.
        /// </summary>
        private Item()
        {

        }

        public Item(string name, string sub, decimal price)
        {
            Init(name, sub, price);
        }

        private void Init(string name, string sub, decimal price)
        {
            Name = name;
            Sub = sub;
            Price = price;
        }

        public override string ToString()
        {
            // Falls back to the type's full name when Name is null.
            return Name ?? base.ToString();
        }
    }
}
