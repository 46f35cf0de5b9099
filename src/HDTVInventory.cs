/*
 * Filters and lists the HDTV records held in MemoryCache.HDTV_OPTION_ARRAY on an Android screen.
 * OnCreate binds the views, shows the cache's sync time and fills the manufacturer and
 * price-sorting spinners. Choosing a manufacturer rebuilds the display-size spinner from that
 * maker's records, so only sizes it actually offers can be picked. The search button narrows the
 * cached records by manufacturer, size, sale flag and the commercial marker, sorts them by price,
 * and rebuilds the result area as one vertical block per record. The screen only reads the shared
 * cache and never writes back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LansaLor.GlobalMemoryCache;
using LansaLor.CRMInfoCollection;
using Android.Graphics;

namespace LansaLor
{
    [Activity(Label = "ServiceCalculator")]
    public class HDTVInventory : Activity
    {
        Spinner manufacturerSpinner;
        Spinner displaySizeSpinner;
        Spinner priceSortingSpinner;
        ToggleButton onSaleToggleButton;
        ToggleButton commercialDisplayToggleButton;
        Button searchButton;

        TextView lastSyncedOnTextView;

        LinearLayout resultLinearLayout;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.HDTVInventory);

            manufacturerSpinner = FindViewById<Spinner>(Resource.Id.manufacturerSpinner);
            // The size spinner gets an adapter only through this handler, so it stays empty until
            // a manufacturer selection event has fired.
            manufacturerSpinner.ItemSelected += manufacturerSpinner_ItemSelected;
            displaySizeSpinner = FindViewById<Spinner>(Resource.Id.displaySizeSpinner);
            displaySizeSpinner.ItemSelected += displaySizeSpinner_ItemSelected;
            priceSortingSpinner = FindViewById<Spinner>(Resource.Id.priceSortingSpinner);
            onSaleToggleButton = FindViewById<ToggleButton>(Resource.Id.onSaleToggleButton);
            commercialDisplayToggleButton = FindViewById<ToggleButton>(Resource.Id.commercialDisplayToggleButton);

            searchButton = FindViewById<Button>(Resource.Id.searchButton);
            searchButton.Click += searchButton_Click;

            //show last synced time
            lastSyncedOnTextView = FindViewById<TextView>(Resource.Id.lastSyncOnTextView);
            lastSyncedOnTextView.Text = "Last Synced On: " + MemoryCache.DATA_SYNC_TIME.ToString();

            resultLinearLayout = FindViewById<LinearLayout>(Resource.Id.resultLinearLayout);

            // Runs last because it reads the spinner fields assigned above.
            initializeSpinner();
        }

        private void displaySizeSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }

        private void manufacturerSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Replaces the size spinner's adapter on every manufacturer change, so the earlier
            // size list is discarded.
            refreshDisplaySizeBasedOnManufacturer();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // Clears earlier results so repeated searches don't stack their blocks.
            resultLinearLayout.RemoveAllViews();

            List<Info_HDTV_Options> result_list = new List<Info_HDTV_Options>();

            //Manufacturer
            if (manufacturerSpinner.SelectedItem.ToString() == "Search All")
            {
                result_list = MemoryCache.HDTV_OPTION_ARRAY.Select(m => m).ToList();
            }
            else
            {
                result_list = MemoryCache.HDTV_OPTION_ARRAY
                    .Where(m => m.Manufacturer == manufacturerSpinner.SelectedItem.ToString())
                    .ToList();
            }

            //Display Size
            if (displaySizeSpinner.SelectedItem.ToString() == "Search All")
            {
                result_list = result_list.Select(m => m).ToList();
            }
            else
            {
                // Size items are decimals from ScreenSize, so formatting and parsing them
                // round-trips under the same culture; 55.0 becomes "55.0" and parses back to 55.0,
                // which compares equal to 55.
                var displaySize = decimal.Parse(displaySizeSpinner.SelectedItem.ToString());
                result_list = result_list.Where(m => m.ScreenSize == displaySize).ToList();
            }

            //On Sale
            if (onSaleToggleButton.Checked)
            {
                result_list = result_list.Where(m => m.IsOnSale).ToList();
            }

            //Commercial Display
            if (commercialDisplayToggleButton.Checked)
            {
                // Commercial units are recognised only by the case-sensitive substring "[C]" in
                // DisplayProductName.
                result_list = result_list.Where(m => m.DisplayProductName.Contains("[C]")).ToList();
            }

            //Sorting
            switch (priceSortingSpinner.SelectedItem.ToString())
            {
                case "Low to High":
                    result_list = result_list.OrderBy(m => m.Price).ToList();
                    break;
                case "High to Low":
                    result_list = result_list.OrderByDescending(m => m.Price).ToList();
                    break;
            }

            // Count is incremented before the test, so the 2nd, 4th and later even rows get the
            // dark background and the odd rows keep the default.
            int count = 0;
            foreach (var item in result_list)
            {
                var ll = new LinearLayout(this);
                ll.Orientation = Android.Widget.Orientation.Vertical;

                var displayNameTextView = new TextView(this);
                displayNameTextView.Text = item.DisplayProductName;
                displayNameTextView.TextSize = 16;
                ll.AddView(displayNameTextView);

                //showing price (with sale busting if any)
                var priceTextView = new TextView(this);
                // The "c" format uses the current culture's currency style; 499.99 shows as
                // "$499.99" under en-US.
                priceTextView.Text = item.Price.ToString("c");
                priceTextView.TextSize = 14;

                if (item.IsOnSale)
                {
                    priceTextView.SetTextColor(Color.Red);
                    // The service may flag a sale without an end date; the price is then red alone.
                    if (item.SaleEndDateTime.HasValue) priceTextView.Text += " [Sale End: " + item.SaleEndDateTime.Value.ToShortDateString() + "]";
                }

                ll.AddView(priceTextView);

                var vesaTextView = new TextView(this);
                vesaTextView.Text = "VESA: " + item.VESA;
                ll.AddView(vesaTextView);

                var inventoryTextView = new TextView(this);
                inventoryTextView.Text = "Inventory Qty: " + item.InventoryQTY;
                ll.AddView(inventoryTextView);

                var viewingAngleTextView = new TextView(this);
                viewingAngleTextView.Text = "Viewing Angle: " + item.ViewingAngle;
                ll.AddView(viewingAngleTextView);

                var brightnessTextView = new TextView(this);
                brightnessTextView.Text = "Brightness: " + item.Brightness;
                ll.AddView(brightnessTextView);

                ll.SetPadding(0, 20, 0, 20);

                count++;
                if (count % 2 == 0)
                {
                    ll.SetBackgroundColor(Color.Rgb(54, 54, 54));
                }

                resultLinearLayout.AddView(ll);
            }
        }

        private void initializeSpinner()
        {
            // Sorting comes before Distinct, which yields items in the order it first meets them,
            // so the names stay alphabetical.
            var distinctManufactureList = MemoryCache.HDTV_OPTION_ARRAY
                .OrderBy(m => m.Manufacturer)
                .Select(m => m.Manufacturer)
                .Distinct()
                .ToList();

            //manufacturer spinner
            var manufacturerSpinnerAdapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, distinctManufactureList);
            // Puts the "Search All" entry ahead of every manufacturer, at the index the two
            // comparisons elsewhere in this class rely on.
            manufacturerSpinnerAdapter.Insert("Search All", 0);
            manufacturerSpinner.Adapter = manufacturerSpinnerAdapter;

            //price sorting
            var priceSortingOptions = new List<string>();
            // Only these two strings appear in this spinner, so the sort switch in
            // searchButton_Click always matches one of its cases.
            priceSortingOptions.Add("Low to High");
            priceSortingOptions.Add("High to Low");

            var priceSortingAdapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, priceSortingOptions);
            priceSortingSpinner.Adapter = priceSortingAdapter;
        }

        private void refreshDisplaySizeBasedOnManufacturer()
        {
            //reset the value
            if (manufacturerSpinner.SelectedItem.ToString() == "Search All")
            {
                // Collects every size across all manufacturers, sorted ascending with duplicates
                // removed, before the list is handed to the adapter.
                var distinctSizeList = MemoryCache.HDTV_OPTION_ARRAY
                .OrderBy(m => m.ScreenSize)
                .Select(d => d.ScreenSize)
                .Distinct()
                .ToList();

                var displaySizeSpinnerAdapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, distinctSizeList);
                // This non-generic adapter holds objects, so the "Search All" string sits
                // alongside decimal sizes; the search parses a size only when "Search All" is not
                // the selection.
                displaySizeSpinnerAdapter.Insert("Search All", 0);
                displaySizeSpinner.Adapter = displaySizeSpinnerAdapter;
            }
            else
            {
                // Filters to the chosen manufacturer after sorting; a maker with records at 65, 55
                // and 55 yields the list 55, 65.
                var distinctSizeList = MemoryCache.HDTV_OPTION_ARRAY
                .OrderBy(m => m.ScreenSize)
                .Where(m => m.Manufacturer == manufacturerSpinner.SelectedItem.ToString())
                .Select(d => d.ScreenSize)
                .Distinct()
                .ToList();

                var displaySizeSpinnerAdapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, distinctSizeList);
                displaySizeSpinnerAdapter.Insert("Search All", 0);
                displaySizeSpinner.Adapter = displaySizeSpinnerAdapter;
            }
        }
    }
}
