using Android.Content;
using Android.Views;
using Android.Widget;
using Resume.Core.Models.Dto;
using System.Collections.Generic;

namespace Resume.Droid.ListViewAdapters
{
    /// <summary>
    /// View adapter for storing IDtos
    /// </summary>
    public class ItemDtoAdapter : BaseAdapter
    {
        // Declare Variables
        private List<ItemDto> products;
        Context context;
        LayoutInflater inflator;
        /// <summary>
        /// Constructor, initializes with cotnext(activtiy) and the products IDtos datasource
        /// </summary>
        /// <param name="context">The activity context, usually refernced from MainActivity.this</param>
        /// <param name="products">The IDtos data source</param>
        public ItemDtoAdapter(Context context, List<ItemDto> products)
        {
            //Initialise Variables
            this.context = context;
            // The list is kept by reference, not copied, so later changes the caller makes to it
            // change Count and the rows shown.
            this.products = products; 
        }

        //Number of rows
        public override int Count
        {
            get
            {
                return products.Count;
            }
        }

        //Required - item at position in list
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        //Required - return ID from object - int
        public override long GetItemId(int position)
        {
            // A null entry falls back to its row position as the id, so a null item at row 3
            // reports id 3.
            return products[position]?.Id ?? position;
        }


        //Method executes for every line in the list
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            //Get line being rendered
            ItemDto product = products[position];

            //Setup text box layout service and inflate the layout (laying it out physically)
            if (inflator == null)
            {
                // Looked up on the first row only and reused for every later row.
                inflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            }

            //By convention, all graphical componenets created in own methods called convertView
            //For performance purposes. We should only create object when it doesnt exist
            //and we want to layout out the ListView Layout
            if (convertView == null)
            {
                // Passing parent with attachToRoot false lets the row layout's own layout
                // parameters apply, while ListView attaches the row itself. Recycled views are
                // reused as they are, so every row must use this same layout.
                convertView = inflator.Inflate(Resource.Layout.view_item_product, parent, false);
            }

            //Creates an insatnce of our holder, which really is just an anchor for us (for below code),
            //So it knows this line refers to product(name)
            var viewHolder = new ItemDtoAdapterViewHolder(convertView);
            //We have access to product name of our row, because we declared earlier.
            viewHolder.lblDisplay.Text = product.Name + " - $" + product.Price.ToString("0.00");

            // ListView may later pass this same view back as convertView for a different position.
            return convertView;
        }

        //Our template for laying out our rows.
        private class ItemDtoAdapterViewHolder
        {
            //Define variable with grapher component
            public TextView lblDisplay { get; set; }

            //Method in template, accepts a graphical object (which is our ListView physical row layed out above)
            //and finds the text component of the row
            public ItemDtoAdapterViewHolder(View itemView)
            {
                // The view_item_product layout must contain lblDisplay, or this is null and
                // setting its Text in GetView throws.
                lblDisplay = itemView.FindViewById<TextView>(Resource.Id.lblDisplay);
            }
        }
    }
}
