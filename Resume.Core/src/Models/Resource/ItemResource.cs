/*
 * Exposes an item's Id, Name, Sub and Price, built from an Item directly, from an ItemDto with a
 * given sub, or in bulk through Map.
 */
using System.Collections.Generic;
using Resume.Core.Models.Dto;
using Resume.Core.Models.Entity;

namespace Resume.Core.Models.Resource
{
    public class ItemResource
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Sub { get; set; }

        public decimal Price { get; set; }

        public ItemResource()
        {
        }

        /// <summary>
        /// Builds a fresh Item from the DTO's Name and Price with the sub argument in place of
        /// itemDto.Sub, so itemDto.Id is never used.
        /// </summary>
        public ItemResource(ItemDto itemDto, string sub)
        {
            Init(new Item(itemDto.Name, sub, itemDto.Price));
        }

        public ItemResource(Item item)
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

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns an empty list when items is null.
        /// </summary>
        public static List<ItemResource> Map(IEnumerable<Item> items)
        {
            var result = new List<ItemResource>();

            if (items != null)
            {
                foreach (var item in items)
                {
                    result.Add(new ItemResource(item));
                }
            }

            return result;
        }
    }
}
