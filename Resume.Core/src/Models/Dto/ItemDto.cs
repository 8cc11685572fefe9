/*
 * Holds an item's fields where data annotations can validate them; the constructor copies from an
 * Item and Map builds a new one.
 */
using System.ComponentModel.DataAnnotations;
using Resume.Core.Models.Entity;

namespace Resume.Core.Models.Dto
{
    public class ItemDto
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Sub { get; set; }

        /// <summary>
        /// Rejects any price under 0.50, so 0.49 fails validation while 0.50 passes.
        /// </summary>
        [Range(0.50, double.MaxValue,
            ErrorMessage = "Please enter a valid price greater than US$0.50")]
        public decimal Price { get; set; }

        public bool IsDeleted { get; set; }

        public ItemDto()
        {
        }

        public ItemDto(Item item)
        {
            Init(item);
        }

        private void Init(Item item)
        {
            Id = item.Id;
            Name = item.Name;
            Sub = item.Sub;
            Price = item.Price;
            IsDeleted = item.IsDeleted;
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }

        /// <summary>
        /// Only Name, Sub and Price reach the new Item; Id and IsDeleted are not passed on.
        /// </summary>
        public Item Map()
        {
            return new Item(Name, Sub, Price);
        }
    }
}
