/*
 * Compares a shop's current daily and monthly figures, entered on an Android screen, with a
 * modelled uplift, and finds in which month that uplift pays back an upfront cost plus a monthly
 * cost. OnCreate loads the layout, keeps references to the inputs and the result panel, and hooks
 * up the two buttons. The calculate handler rejects incomplete or unreadable input and turns the
 * traffic-density choice into a factor. It then adds six titled result rows, each built from the
 * one before: walk-ins drive sales, sales and spend give daily and then monthly gross, and the
 * daily gain drives a 48-month payback loop. createContainer builds every result cell and colours
 * it by the sign of its text, while the clear handler empties the inputs and the result panel.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LansaLor
{
    [Activity(Label = "OutsideFacingCalculator")]
    public class OutsideFacingCalculator : Activity
    {
        #region
        /// <summary>
        /// Its selected text is read twice during a calculation: once to reject the placeholder
        /// entry and once to choose the density factor.
        /// </summary>
        Spinner trafficDensitySpinner;
        EditText customerInStorePerHourEditText;
        EditText salePerDayEditText;
        EditText dollarPerSaleEditText;
        EditText hoursOpenedPerDayEditText;
        EditText daysOpenedPerWeekEditText;
        EditText costOfOwningDigitalSignageEditText;
        EditText monthlyCostEditText;
        Button calculateROIButton;
        Button clearButton;
        /// <summary>
        /// Receives the titles and rows of every calculation. It is emptied first, so results never
        /// pile up across clicks.
        /// </summary>
        LinearLayout resultLinearLayout;
        #endregion


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            //set layout
            SetContentView(Resource.Layout.OutsideFacingCalculator);

            //find ui elements
            trafficDensitySpinner = FindViewById<Spinner>(Resource.Id.trafficDensitySpinner);
            customerInStorePerHourEditText = FindViewById<EditText>(Resource.Id.customersInStorePerHourEditText);
            salePerDayEditText = FindViewById<EditText>(Resource.Id.salePerDayEditText);
            dollarPerSaleEditText = FindViewById<EditText>(Resource.Id.dollarPerSaleEditText);
            hoursOpenedPerDayEditText = FindViewById<EditText>(Resource.Id.hoursOpenedPerDayEditText);
            daysOpenedPerWeekEditText = FindViewById<EditText>(Resource.Id.daysOpenedPerWeekEditText);
            costOfOwningDigitalSignageEditText = FindViewById<EditText>(Resource.Id.costOfOwningDigitalSignageEditText);
            monthlyCostEditText = FindViewById<EditText>(Resource.Id.monthlyCostEditText);
            calculateROIButton = FindViewById<Button>(Resource.Id.calculateROIButton);
            // The click handlers read the fields assigned in this method, so each lookup must run
            // before the buttons can be used.
            calculateROIButton.Click += new EventHandler(calculateROIButton_Click);
            clearButton = FindViewById<Button>(Resource.Id.clearButton);
            clearButton.Click += new EventHandler(clearButton_Click);
            resultLinearLayout = FindViewById<LinearLayout>(Resource.Id.resultLinearLayout);
        }

        void clearButton_Click(object sender, EventArgs e)
        {
            customerInStorePerHourEditText.Text = "";
            salePerDayEditText.Text = "";
            dollarPerSaleEditText.Text = "";
            hoursOpenedPerDayEditText.Text = "";
            daysOpenedPerWeekEditText.Text = "";
            costOfOwningDigitalSignageEditText.Text = "";
            monthlyCostEditText.Text = "";
            // Removes the previous results so they are not left beside empty inputs. The spinner
            // keeps its current selection.
            clearResultPanel();

        }

        private void clearResultPanel()
        {
            resultLinearLayout.RemoveAllViews();
        }

        //calculate
        void calculateROIButton_Click(object sender, EventArgs e)
        {
            // Runs before validation, so rejected input leaves an empty panel rather than the
            // previous results.
            clearResultPanel();
            //if the parameters are invalid then do not process it
            if (customerInStorePerHourEditText.Text == "") return;
            if (hoursOpenedPerDayEditText.Text == "") return;
            if (salePerDayEditText.Text == "") return;
            if (dollarPerSaleEditText.Text == "") return;
            if (daysOpenedPerWeekEditText.Text == "") return;
            if (costOfOwningDigitalSignageEditText.Text == "") return;
            if (monthlyCostEditText.Text == "") return;
            // The placeholder entry counts as no choice, so no density factor is chosen and
            // nothing is shown.
            if (trafficDensitySpinner.SelectedItem.ToString() == "Select One") return;
            // Counts must be whole numbers within int and amounts numbers, or the input is rejected
            // as an empty field is. Zero walk-ins or zero sales leave no customers-per-sale ratio.
            if (!int.TryParse(customerInStorePerHourEditText.Text, out int customersPerHour) || !int.TryParse(hoursOpenedPerDayEditText.Text, out int hoursPerDay)
                || !int.TryParse(salePerDayEditText.Text, out int sales) || !int.TryParse(daysOpenedPerWeekEditText.Text, out _)) return;
            // The parsed values are discarded and the same text is parsed again with decimal.Parse
            // further down, using the same culture rules.
            if (!decimal.TryParse(dollarPerSaleEditText.Text, out _) || !decimal.TryParse(costOfOwningDigitalSignageEditText.Text, out _) || !decimal.TryParse(monthlyCostEditText.Text, out _)) return;
            if (customersPerHour * hoursPerDay == 0 || sales == 0) return;

            //traffic density
            decimal trafficDensity = 1;
            // Maps each label to the fraction used later to enlarge walk-in traffic.
            switch (trafficDensitySpinner.SelectedItem.ToString())
            {
                case "Very Low":
                    trafficDensity = 0.05M;
                    break;
                case "Low":
                    trafficDensity = 0.20M;
                    break;
                case "Medium":
                    trafficDensity = 0.35M;
                    break;
                case "High":
                    trafficDensity = 0.5M;
                    break;
                case "Very High":
                    trafficDensity = 0.85M;
                    break;
                // Any other spinner text gives 1, which is larger than every named factor.
                default:
                    trafficDensity = 1M;
                    break;
            }



            //first section
            TextView firstSectiontitleTextView = new TextView(this);
            firstSectiontitleTextView.Text = "Number of walk-in customers per day";
            resultLinearLayout.AddView(firstSectiontitleTextView);



            // The checks above let through only text that int.Parse reads. The product can still
            // overflow.
            int walkInCustomersPerDay = (int.Parse(customerInStorePerHourEditText.Text) * int.Parse(hoursOpenedPerDayEditText.Text));
            // The uplift is five times the base traffic, scaled by the density factor, with the
            // added part truncated to an int. Example: 80 walk-ins at Medium give 80 * 5 * 0.35 =
            // 140 extra, so 220 in total.
            int walkInCustomersPerDayWithDigitalSignage = walkInCustomersPerDay + (int)(walkInCustomersPerDay * 5.00M * trafficDensity);
            LinearLayout firstSectionResultPanel = new LinearLayout(this);
            firstSectionResultPanel.Orientation = Orientation.Horizontal;
            // Each row holds three cells: the base figure, the uplifted figure, and their
            // difference.
            firstSectionResultPanel.AddView(createContainer("No DS", walkInCustomersPerDay.ToString(), this));
            firstSectionResultPanel.AddView(createContainer("With DS", walkInCustomersPerDayWithDigitalSignage.ToString(), this));
            // With "+#;-#", a positive difference gets a plus sign and a negative one a minus
            // sign. A zero difference prints as just "+", because "#" drops a zero digit.
            firstSectionResultPanel.AddView(createContainer("Improvement", (walkInCustomersPerDayWithDigitalSignage - walkInCustomersPerDay).ToString("+#;-#"), this));
            resultLinearLayout.AddView(firstSectionResultPanel);





            //second section
            TextView secondSectiontitleTextView = new TextView(this);
            secondSectiontitleTextView.Text = "Average number of sales per day";
            resultLinearLayout.AddView(secondSectiontitleTextView);

            // Uses the same text that passed the int check above.
            int salesPerDay = int.Parse(salePerDayEditText.Text);
            // Example: 80 walk-ins and 20 sales give 4 customers per sale. A sales value of 0 was
            // rejected above.
            decimal customersPerSale = (decimal)walkInCustomersPerDay / salesPerDay;
            // Keeps the same customers-per-sale ratio for the larger crowd. Example: 220 / 4 gives
            // 55. Zero walk-ins, which would make the ratio 0, were rejected above. The cast
            // truncates toward zero.
            int newSalesPerDay = (int)(walkInCustomersPerDayWithDigitalSignage / customersPerSale);
            LinearLayout secondSectionResultPanel = new LinearLayout(this);
            secondSectionResultPanel.Orientation = Orientation.Horizontal;
            secondSectionResultPanel.AddView(createContainer("No DS", salesPerDay.ToString(), this));
            secondSectionResultPanel.AddView(createContainer("With DS", newSalesPerDay.ToString(), this));
            // Example: with 20 sales rising to 55, this cell shows "+35".
            secondSectionResultPanel.AddView(createContainer("Improvement", (newSalesPerDay - salesPerDay).ToString("+#;-#"), this));
            resultLinearLayout.AddView(secondSectionResultPanel);





            //third section
            TextView thirdSectiontitleTextView = new TextView(this);
            thirdSectiontitleTextView.Text = "Average $ purchased per person";
            resultLinearLayout.AddView(thirdSectiontitleTextView);
            decimal dollarPerSale = decimal.Parse(dollarPerSaleEditText.Text);
            // Decimal multiplication keeps the scale of both operands, so 50 becomes 65.00 and is
            // shown with two decimals.
            decimal newDollarPerSale = dollarPerSale * 1.30M;//30% increase
            LinearLayout thirdSectionResultPanel = new LinearLayout(this);
            thirdSectionResultPanel.Orientation = Orientation.Horizontal;
            // Shows the entered amount with the decimal places it was typed with.
            thirdSectionResultPanel.AddView(createContainer("No DS", dollarPerSale.ToString(), this));
            thirdSectionResultPanel.AddView(createContainer("With DS", newDollarPerSale.ToString(), this));
            // The "+$#;-$#" format rounds to whole dollars. Example: 65.00 - 50 shows as "+$15".
            thirdSectionResultPanel.AddView(createContainer("Improvement", (newDollarPerSale - dollarPerSale).ToString("+$#;-$#"), this));
            resultLinearLayout.AddView(thirdSectionResultPanel);




            //forth section
            TextView forthSectiontitleTextView = new TextView(this);
            forthSectiontitleTextView.Text = "Total gross sales per day";
            resultLinearLayout.AddView(forthSectiontitleTextView);
            decimal grossSales = salesPerDay * dollarPerSale;
            // Example: 20 sales * 50 = 1000 base, and 55 sales * 65.00 = 3575.00 with the uplift.
            decimal grossSalesWithDigitalSignage = newSalesPerDay * newDollarPerSale;
            LinearLayout forthSectionResultPanel = new LinearLayout(this);
            forthSectionResultPanel.Orientation = Orientation.Horizontal;
            forthSectionResultPanel.AddView(createContainer("No DS", grossSales.ToString(), this));
            forthSectionResultPanel.AddView(createContainer("With DS", grossSalesWithDigitalSignage.ToString(), this));
            forthSectionResultPanel.AddView(createContainer("Improvement", (grossSalesWithDigitalSignage - grossSales).ToString("+$#;-$#"), this));
            resultLinearLayout.AddView(forthSectionResultPanel);






            //fifth section
            TextView fifthSectiontitleTextView = new TextView(this);
            fifthSectiontitleTextView.Text = "Total gross sales per month";
            resultLinearLayout.AddView(fifthSectiontitleTextView);
            // A month counts as 4 weeks. Example: 6 days a week gives 24.
            int daysOpenedPerMonth = int.Parse(daysOpenedPerWeekEditText.Text) * 4;
            // Example: 1000 a day over 24 days gives 24000 a month.
            decimal grossSalesMonthly = grossSales * daysOpenedPerMonth;
            decimal grossSalesMonthlyWithDigitalSignage = grossSalesWithDigitalSignage * daysOpenedPerMonth;
            LinearLayout fifthSectionResultPanel = new LinearLayout(this);
            fifthSectionResultPanel.Orientation = Orientation.Horizontal;
            fifthSectionResultPanel.AddView(createContainer("No DS", grossSalesMonthly.ToString(), this));
            fifthSectionResultPanel.AddView(createContainer("With DS", grossSalesMonthlyWithDigitalSignage.ToString(), this));
            fifthSectionResultPanel.AddView(createContainer("Improvement", (grossSalesMonthlyWithDigitalSignage - grossSalesMonthly).ToString("+$#;-$#"), this));
            resultLinearLayout.AddView(fifthSectionResultPanel);



            //sixth section
            TextView sixthSectiontitleTextView = new TextView(this);
            sixthSectiontitleTextView.Text = "Return on investment (Month)";
            resultLinearLayout.AddView(sixthSectiontitleTextView);
            decimal costOfOwningDigitalSignage = decimal.Parse(costOfOwningDigitalSignageEditText.Text);
            decimal monthlyCost = decimal.Parse(monthlyCostEditText.Text);//this is monthly recurring cost that entered by user

            //Since, the Improvement in daily profit, that caused by signage, does not add up in a month due to lack of information about new customers, 
            //the monthily improvements calculated by daily profit * 2/10) , is proposed to calculate return on investiment more real. 
            //so the final result will rebound.
            decimal howMuchProfitIsImputted = (grossSalesWithDigitalSignage - grossSales) * 0.2M;

            // Counts months up to and including the first month the balance drops below zero. If
            // that never happens, it ends at 48.
            int breakEvenInMonth = 0;
            int goodROIInMonth = 0;
            bool breakEvenFlag = false;
            // Starts at the purchase cost: a positive balance is what is still to be recovered,
            // and a negative one is gain beyond break-even.
            decimal currentAccountBalance = costOfOwningDigitalSignage;
            // Simulates at most 48 months.
            for (int i = 0; i < 48; i++)
            {
                if (!breakEvenFlag)
                {
                    breakEvenInMonth += 1;
                }

                goodROIInMonth += 1;

                //put cost and profit into the account
                currentAccountBalance += monthlyCost;
                // Example: imputed daily profit 30 over 24 days removes 720 per month.
                currentAccountBalance -= (howMuchProfitIsImputted * daysOpenedPerMonth);

                // Example: cost 5000, monthly cost 100 and imputed daily profit 515 over 24 days
                // give 5000 + 100 - 12360 = -7260 in month 1, so break-even is month 1.
                if (currentAccountBalance < 0 && !breakEvenFlag)
                {
                    breakEvenFlag = true;
                    // Skips the 100% check in the break-even month, so a 100% month found by the
                    // loop always comes later than break-even.
                    continue;
                }

                // Stops once the gain beyond break-even passes the purchase cost, which is a 100%
                // return. If this never happens, goodROIInMonth ends at 48.
                if (currentAccountBalance < -costOfOwningDigitalSignage)
                {
                    // Continuing the example: month 2 reaches -7260 + 100 - 12360 = -19520, which
                    // is below -5000, so the loop stops with goodROIInMonth at 2.
                    break;
                }
            }

            LinearLayout sixthSectionResultPanel = new LinearLayout(this);
            sixthSectionResultPanel.Orientation = Orientation.Horizontal;
            sixthSectionResultPanel.AddView(createContainer("Break Even", breakEvenInMonth.ToString(), this));
            sixthSectionResultPanel.AddView(createContainer("+100% ROI", goodROIInMonth.ToString(), this));
            // The counts are equal only when the balance does not go negative before the 48th
            // month, because a break-even in month k < 48 pushes goodROIInMonth past k. The
            // example above shows 1, 2 and "+Good".
            sixthSectionResultPanel.AddView(createContainer("DS Feasible", breakEvenInMonth == goodROIInMonth ? "-Not Good" : "+Good", this));
            resultLinearLayout.AddView(sixthSectionResultPanel);
        }

        //create container
        private LinearLayout createContainer(string Title, string Value, Context currentContext)
        {
            // Builds one result cell: a small title above a large value, both centred.
            LinearLayout returnLinearLayout = new LinearLayout(currentContext);
            returnLinearLayout.Orientation = Orientation.Vertical;
            returnLinearLayout.SetPadding(0, 0, 40, 0);
            // The minimum width is a quarter of the display width, in integer arithmetic. Example:
            // 1080 pixels gives 270.
            returnLinearLayout.SetMinimumWidth(WindowManager.DefaultDisplay.Width * 25 / 100);
            TextView firstCell = new TextView(currentContext);
            firstCell.Text = Title;
            firstCell.TextSize = 16;
            firstCell.Gravity = GravityFlags.CenterHorizontal;
            returnLinearLayout.AddView(firstCell);
            TextView secondCell = new TextView(currentContext);
            secondCell.Text = Value;
            secondCell.TextSize = 28;
            secondCell.Gravity = GravityFlags.CenterHorizontal;
            // Colours come from the first character of the text: "+" gives green, "-" gives red,
            // and anything else keeps the default colour. This means a plain negative number in a
            // base cell also turns red.
            if (Value[0] == '+') secondCell.SetTextColor(Android.Graphics.Color.Green);
            else if (Value[0] == '-') secondCell.SetTextColor(Android.Graphics.Color.Red);
            returnLinearLayout.AddView(secondCell);
            return returnLinearLayout;
        }
    }
}
