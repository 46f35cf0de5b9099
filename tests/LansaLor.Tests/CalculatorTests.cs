/*
 * Drives the main menu's two calculator tabs through scripted commands and checks the rendered
 * result sections. Run turns a tab, a spinner choice and a space-separated list of seven values
 * into commands. Outside and Inside fix the tab and spinner for each kind of calculation. Tests
 * read the output through App.Results, indexing rows by position or taking the last one for the
 * return on investment. They compare whole quoted lines, colours included.
 */
using System.Linq;
using Xunit;

namespace LansaLor.Tests
{
    public class CalculatorTests
    {
        /// <summary>
        /// Order matters: Run pairs these ids with the values string by position. So "10 8 20 50 6
        /// 5000 100" types 10 customers an hour, 8 hours a day, 20 sales, $50 a sale, 6 days a
        /// week, a $5000 display and $100 a month. Zip stops at the shorter list, so fewer values
        /// leave the last fields untouched.
        /// </summary>
        private static readonly string[] fields =
        {
            "customersInStorePerHourEditText", "hoursOpenedPerDayEditText", "salePerDayEditText", "dollarPerSaleEditText",
            "daysOpenedPerWeekEditText", "costOfOwningDigitalSignageEditText", "monthlyCostEditText"
        };

        // The main menu's tab, its spinner's choice and the seven fields, then the given commands.
        private static string Run(string tab, string spinner, string choice, string values, params string[] then) =>
            App.Run(typeof(MainMenu), new[] { "tab " + tab, "select " + spinner + " " + choice }
                .Concat(fields.Zip(values.Split(' '), (id, value) => "type " + id + " " + value))
                .Concat(then.DefaultIfEmpty("click calculateROIButton")).ToArray());

        /// <summary>
        /// Any commands passed here replace Run's default single Calculate click rather than
        /// following it, so a caller that adds commands must click Calculate itself.
        /// </summary>
        private static string Outside(string density, string values, params string[] then) =>
            Run("Outside Facing", "trafficDensitySpinner", density, values, then);

        private static string Inside(string goods, string values, params string[] then) =>
            Run("Inside Facing", "goodsPropertySpinner", goods, values, then);

        [Fact]
        public void OutsideFacingShowsItsSixSections()
        {
            // The No DS column follows from the inputs: 10 an hour over 8 hours gives 80 walk-ins,
            // and 20 sales of $50 give $1000 a day. Six days a week over four weeks turns that
            // into 24000 a month.
            Assert.Equal(new[]
            {
                "\"Number of walk-in customers per day\"",
                "\"No DS\" \"80\" | \"With DS\" \"220\" | \"Improvement\" \"+140\" #00FF00",
                "\"Average number of sales per day\"",
                "\"No DS\" \"20\" | \"With DS\" \"55\" | \"Improvement\" \"+35\" #00FF00",
                "\"Average $ purchased per person\"",
                "\"No DS\" \"50\" | \"With DS\" \"65.00\" | \"Improvement\" \"+$15\" #00FF00",
                "\"Total gross sales per day\"",
                "\"No DS\" \"1000\" | \"With DS\" \"3575.00\" | \"Improvement\" \"+$2575\" #00FF00",
                "\"Total gross sales per month\"",
                "\"No DS\" \"24000\" | \"With DS\" \"85800.00\" | \"Improvement\" \"+$61800\" #00FF00",
                "\"Return on investment (Month)\"",
                "\"Break Even\" \"1\" | \"+100% ROI\" \"2\" | \"DS Feasible\" \"+Good\" #00FF00",
            }, App.Results(Outside("Medium", "10 8 20 50 6 5000 100")));
        }

        [Fact]
        public void InsideFacingShowsItsFiveSections()
        {
            // Here 20 an hour over 10 hours is 200 visitors. The No DS row counts the 50 sales at
            // $40, which is $2000 a day, and 24 working days give $48000 a month.
            Assert.Equal(new[]
            {
                "\"Average dollar value per sale\"",
                "\"No DS\" \"$40\" | \"With DS\" \"$44\" | \"Improvement\" \"+$4\" #00FF00",
                "\"Number of customers made purchase decision per day\"",
                "\"No DS\" \"50\" | \"With DS\" \"118\" | \"Improvement\" \"+68\" #00FF00",
                "\"Total gross sales per day\"",
                "\"No DS\" \"$2000\" | \"With DS\" \"$5210\" | \"Improvement\" \"+$3210\" #00FF00",
                "\"Total gross sale per month\"",
                "\"No DS\" \"$48000\" | \"With DS\" \"$125030\" | \"Improvement\" \"+$77030\" #00FF00",
                "\"Return on investment (Month)\"",
                "\"Break Even\" \"1\" | \"+100% ROI\" \"2\" | \"DS Feasible\" \"+Good\" #00FF00",
            }, App.Results(Inside("Needs", "20 10 50 40 6 3000 100")));
        }

        // Walk-ins of 80 a day rise by five times their number, scaled by the traffic density.
        [Theory]
        [InlineData("Very Low", "100")]
        [InlineData("Low", "160")]
        [InlineData("Medium", "220")]
        [InlineData("High", "280")]
        [InlineData("Very High", "420")]
        public void EachTrafficDensityScalesTheWalkIns(string density, string withSignage)
        {
            // Index 1 is the figures row under the walk-ins heading; Medium's 220 is the 80
            // walk-ins plus the 140 improvement the full test shows.
            Assert.Contains("\"With DS\" \"" + withSignage + "\"", App.Results(Outside(density, "10 8 20 50 6 5000 100"))[1]);
        }

        // A $40 sale rises by the goods' percent; of 200 visitors, 40 bought and a share of the rest decide to.
        [Theory]
        [InlineData("Foods and Drinks (Meals)", "$50", "83")]
        [InlineData("Foods and Drinks (Snacks)", "$52", "103")]
        [InlineData("Luxury Good (Wants)", "$51", "105")]
        [InlineData("Normal Good (Wants)", "$50", "103")]
        [InlineData("Needs", "$44", "113")]
        [InlineData("Services (Regular)", "$52", "69")]
        [InlineData("Services (Health)", "$52", "78")]
        public void EachGoodsPropertySetsSpendAndBuyers(string goods, string spend, string buyers)
        {
            // Sales per day are 40 here, so 160 of the 200 visitors left without buying.
            // results[1] holds the spend row and results[3] the buyers row.
            string[] results = App.Results(Inside(goods, "20 10 40 40 6 3000 100"));
            Assert.Contains("\"With DS\" \"" + spend + "\"", results[1]);
            Assert.Contains("\"With DS\" \"" + buyers + "\"", results[3]);
        }

        // Outside: $125 more a day, $25 of it profit over 20 days, against a $2000 display.
        [Theory]
        [InlineData("100", "\"Break Even\" \"6\" | \"+100% ROI\" \"11\" | \"DS Feasible\" \"+Good\" #00FF00")]
        [InlineData("600", "\"Break Even\" \"48\" | \"+100% ROI\" \"48\" | \"DS Feasible\" \"-Not Good\" #FF0000")]
        public void OutsideFacingReturnCountsTheMonths(string monthlyCost, string months)
        {
            // Last takes the return on investment row; the second case expects 48 for both counts
            // together with the red -Not Good verdict.
            Assert.Equal(months, App.Results(Outside("Very Low", "10 8 20 10 5 2000 " + monthlyCost)).Last());
        }

        // Inside: $320.96 more a day, a fifth of it profit over 20 days, against a $5000 display.
        [Theory]
        [InlineData("1000", "\"Break Even\" \"18\" | \"+100% ROI\" \"36\" | \"DS Feasible\" \"+Good\" #00FF00")]
        [InlineData("1300", "\"Break Even\" \"48\" | \"+100% ROI\" \"48\" | \"DS Feasible\" \"-Not Good\" #FF0000")]
        public void InsideFacingReturnCountsTheMonths(string monthlyCost, string months)
        {
            // Needs is fixed, so only the monthly cost changes between the cases; Last again takes
            // the return on investment row.
            Assert.Equal(months, App.Results(Inside("Needs", "10 8 20 10 5 5000 " + monthlyCost)).Last());
        }

        // A shown result goes when the input turns invalid and Calculate is pressed again; zero
        // sales or walk-ins and counts that are not whole numbers within int are invalid too.
        [Theory]
        [InlineData("Outside Facing", "trafficDensitySpinner", "Medium", "select trafficDensitySpinner Select One")]
        [InlineData("Outside Facing", "trafficDensitySpinner", "Medium", "type monthlyCostEditText")]
        [InlineData("Outside Facing", "trafficDensitySpinner", "Medium", "type salePerDayEditText 0")]
        [InlineData("Outside Facing", "trafficDensitySpinner", "Medium", "type customersInStorePerHourEditText 0")]
        [InlineData("Outside Facing", "trafficDensitySpinner", "Medium", "type hoursOpenedPerDayEditText 2.5")]
        [InlineData("Inside Facing", "goodsPropertySpinner", "Needs", "select goodsPropertySpinner Select One")]
        [InlineData("Inside Facing", "goodsPropertySpinner", "Needs", "type daysOpenedPerWeekEditText 99999999999")]
        [InlineData("Inside Facing", "goodsPropertySpinner", "Needs", "type customersInStorePerHourEditText")]
        public void InvalidInputLeavesTheResultsEmpty(string tab, string spinner, string choice, string invalidate)
        {
            // Calculates once with valid values, applies the invalidating command, then calculates
            // again.
            string output = Run(tab, spinner, choice, "10 8 20 50 6 5000 100", "click calculateROIButton", invalidate, "click calculateROIButton");

            // Finding DS Feasible proves the first calculation did render, so the empty check
            // below means the results were removed rather than never shown.
            Assert.Contains("DS Feasible", output);
            Assert.Empty(App.Results(output));
        }

        [Theory]
        [InlineData("Outside Facing", "trafficDensitySpinner", "Medium")]
        [InlineData("Inside Facing", "goodsPropertySpinner", "Needs")]
        public void ClearEmptiesFieldsAndResults(string tab, string spinner, string choice)
        {
            // Clear is pressed after a successful calculation so that there are results to remove.
            string output = Run(tab, spinner, choice, "10 8 20 50 6 5000 100", "click calculateROIButton", "click clearButton");

            Assert.Empty(App.Results(output));
            // Each of the seven field lines must show an empty quoted value right after its id.
            Assert.All(fields, id => Assert.Contains(App.Screen(output), l => l.StartsWith(id + " \"\" (")));
        }
    }
}
