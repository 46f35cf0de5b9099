/*
 * Checks the HDTV Inventory tab's search over the cached catalogue: manufacturer, size, sale and
 * commercial filters, price sorting, and how each listed TV is drawn. Every test logs in first so
 * MemoryCache holds the catalogue, then opens the tab and runs its commands.
 */
using System.Linq;
using LansaLor.GlobalMemoryCache;
using Xunit;

namespace LansaLor.Tests
{
    public class HDTVInventoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this login runs before every one of them.
        /// </summary>
        public HDTVInventoryTests()
        {
            App.LogIn();
        }

        private static string Run(params string[] commands) =>
            App.Run(typeof(MainMenu), new[] { "tab HDTV Inventory" }.Concat(commands).ToArray());

        [Fact]
        public void SearchListsTheChosenManufacturersTVsByPrice()
        {
            string output = Run("select manufacturerSpinner Samsung", "click searchButton");
            string[] screen = App.Screen(output);

            // The sync label must show the exact time stored when the catalogue was downloaded.
            Assert.Contains("lastSyncOnTextView \"Last Synced On: " + MemoryCache.DATA_SYNC_TIME + "\"", screen);
            Assert.Contains("manufacturerSpinner <Samsung> of Search All | LG | Samsung | Sharp | Sony", screen);
            Assert.Contains("displaySizeSpinner <Search All> of Search All | 46 | 55", screen);
            // Each listed TV starts with a separator line, and the second one carries the
            // background colour. The sale item's price line is red and shows its end date.
            Assert.Equal(new[]
            {
                "-",
                "\"Samsung UN55 55in LED HDTV\"",
                "\"$899.99 [Sale End: 1/31/2027]\" #FF0000",
                "\"VESA: 400x400\"",
                "\"Inventory Qty: 12\"",
                "\"Viewing Angle: 178/178\"",
                "\"Brightness: 450 cd/m2\"",
                "- background #363636",
                "\"Samsung 46in LED Display [C]\"",
                "\"$1,299.00\"",
                "\"VESA: 400x400\"",
                "\"Inventory Qty: 5\"",
                "\"Viewing Angle: 178/178\"",
                "\"Brightness: 700 cd/m2\"",
            }, App.Results(output));
        }

        [Fact]
        public void SaleWithoutEndDateShowsTheRedPriceAlone()
        {
            // This edits a shared cached object, so the finally block restores its end date for
            // the other tests.
            var sale = MemoryCache.HDTV_OPTION_ARRAY.First(o => o.DisplayProductName == "Samsung UN55 55in LED HDTV");
            var end = sale.SaleEndDateTime;
            sale.SaleEndDateTime = null;
            try
            {
                Assert.Contains("\"$899.99\" #FF0000", App.Results(Run("select manufacturerSpinner Samsung", "click searchButton")));
            }
            finally
            {
                sale.SaleEndDateTime = end;
            }
        }

        // Each case searches everything first, so the filtered search must replace that list.
        [Theory]
        [InlineData("select displaySizeSpinner 46", "Sony Bravia 46in LED HDTV|Samsung 46in LED Display [C]")]
        [InlineData("click onSaleToggleButton", "Samsung UN55 55in LED HDTV|LG 42in LCD Display [C]|Sharp Aquos 60in LED HDTV")]
        [InlineData("click commercialDisplayToggleButton", "LG 42in LCD Display [C]|Samsung 46in LED Display [C]")]
        [InlineData("select priceSortingSpinner High to Low", "Sharp Aquos 60in LED HDTV|Samsung 46in LED Display [C]|Sony Bravia 46in LED HDTV|LG 42in LCD Display [C]|Samsung UN55 55in LED HDTV|LG 55in LED HDTV")]
        [InlineData("select manufacturerSpinner LG", "LG 55in LED HDTV|LG 42in LCD Display [C]")]
        public void FiltersAndSortingNarrowTheList(string filter, string names)
        {
            string[] results = App.Results(Run("click searchButton", filter, "click searchButton"));

            // Keeps only the lines right after a separator, which are the product names. It
            // compares them in order, so sorting is checked as well as membership.
            Assert.Equal(names.Split('|').Select(n => "\"" + n + "\""), results.Where((l, i) => i > 0 && results[i - 1].StartsWith("-")));
        }
    }
}
