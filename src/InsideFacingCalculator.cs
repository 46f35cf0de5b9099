/*
 * Estimates how digital signage would change a store's sales and how many months it takes to pay
 * off, and shows the figures in views built at run time. OnCreate looks up the spinner, seven
 * input fields, two buttons and the result panel once, and both click handlers then use those
 * fields. The calculate handler empties the panel and stops silently on any missing or unparsable
 * input. It then takes a markup and conversion rate from the spinner's category and adds four rows
 * of values without signage, with signage and their change, plus a final row of month counts. Each
 * cell is built by createContainer, which colours a value by its leading sign.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace LansaLor
{
    [Activity(Label = "InsideFacingCalculator")]
    public class InsideFacingCalculator : Activity
    {
        private Spinner goodsPropertySpinner;
        /// <summary>
        /// The four counts are read as int and the three money amounts as decimal.
        /// </summary>
        private EditText customerInStorePerHourEditText, salePerDayEditText, dollarPerSaleEditText, hoursOpenedPerDayEditText, daysOpenedPerWeekEditText, costOfOwningDigitalSignageEditText, monthlyCostEditText;
        private Button calculateROIButton, clearButton;
        /// <summary>
        /// Emptied at the start of every calculation and by the clear button, so results never pile
        /// up across clicks.
        /// </summary>
        private LinearLayout resultLinearLayout;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.InsideFacingCalculator);

            goodsPropertySpinner = FindViewById<Spinner>(Resource.Id.goodsPropertySpinner);
            customerInStorePerHourEditText = FindViewById<EditText>(Resource.Id.customersInStorePerHourEditText);
            salePerDayEditText = FindViewById<EditText>(Resource.Id.salePerDayEditText);
            dollarPerSaleEditText = FindViewById<EditText>(Resource.Id.dollarPerSaleEditText);
            hoursOpenedPerDayEditText = FindViewById<EditText>(Resource.Id.hoursOpenedPerDayEditText);
            daysOpenedPerWeekEditText = FindViewById<EditText>(Resource.Id.daysOpenedPerWeekEditText);
            costOfOwningDigitalSignageEditText = FindViewById<EditText>(Resource.Id.costOfOwningDigitalSignageEditText);
            monthlyCostEditText = FindViewById<EditText>(Resource.Id.monthlyCostEditText);
            calculateROIButton = FindViewById<Button>(Resource.Id.calculateROIButton);
            calculateROIButton.Click += new EventHandler(calculateROIButton_Click);
            clearButton = FindViewById<Button>(Resource.Id.clearButton);
            clearButton.Click += new EventHandler(clearButton_Click);

            resultLinearLayout = FindViewById<LinearLayout>(Resource.Id.resultLinearLayout);
        }

        /// <summary>
        /// Empties all seven inputs and the results but leaves the spinner's choice as it was.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            customerInStorePerHourEditText.Text = "";
            salePerDayEditText.Text = "";
            dollarPerSaleEditText.Text = "";
            hoursOpenedPerDayEditText.Text = "";
            daysOpenedPerWeekEditText.Text = "";
            costOfOwningDigitalSignageEditText.Text = "";
            monthlyCostEditText.Text = "";

            clearResultPanel();
        }

        private void clearResultPanel()
        {
            resultLinearLayout.RemoveAllViews();
        }

        /// <summary>
        /// Incomplete input shows nothing: the panel was cleared first, so an earlier result
        /// disappears and no message takes its place.
        /// </summary>
        private void calculateROIButton_Click(object sender, EventArgs e)
        {
            clearResultPanel();

            if (customerInStorePerHourEditText.Text == "")
            {
                return;
            }

            if (hoursOpenedPerDayEditText.Text == "")
            {
                return;
            }

            if (salePerDayEditText.Text == "")
            {
                return;
            }

            if (dollarPerSaleEditText.Text == "")
            {
                return;
            }

            if (daysOpenedPerWeekEditText.Text == "")
            {
                return;
            }

            if (costOfOwningDigitalSignageEditText.Text == "")
            {
                return;
            }

            if (monthlyCostEditText.Text == "")
            {
                return;
            }

            // The item text is compared, so the placeholder and the case labels below must match
            // the spinner's item text exactly.
            if (goodsPropertySpinner.SelectedItem.ToString() == "Select One")
            {
                return;
            }

            // Counts must be whole numbers within int and amounts numbers, or the input is rejected
            // as an empty field is.
            if (!int.TryParse(customerInStorePerHourEditText.Text, out _) || !int.TryParse(hoursOpenedPerDayEditText.Text, out _)
                || !int.TryParse(salePerDayEditText.Text, out _) || !int.TryParse(daysOpenedPerWeekEditText.Text, out _)
                || !decimal.TryParse(dollarPerSaleEditText.Text, out _) || !decimal.TryParse(costOfOwningDigitalSignageEditText.Text, out _)
                || !decimal.TryParse(monthlyCostEditText.Text, out _))
            {
                return;
            }

            // These defaults apply to any category text not listed in the switch: a 30% higher
            // spend per sale and a 0.76 conversion rate before scaling.
            decimal percent = 1.30M, conversionRate = 0.76M;

            switch (goodsPropertySpinner.SelectedItem.ToString())
            {
                case "Foods and Drinks (Meals)":
                    percent = 1.25M;
                    conversionRate = 0.45M;
                    break;
                case "Foods and Drinks (Snacks)":
                    percent = 1.30M;
                    conversionRate = 0.66M;
                    break;
                case "Luxury Good (Wants)":
                    percent = 1.27M;
                    conversionRate = 0.68M;
                    break;
                case "Normal Good (Wants)":
                    percent = 1.25M;
                    conversionRate = 0.66M;
                    break;
                case "Needs":
                    percent = 1.10M;
                    conversionRate = 0.76M;
                    break;
                case "Services (Regular)":
                    percent = 1.30M;
                    conversionRate = 0.3M;
                    break;
                case "Services (Health)":
                    percent = 1.30M;
                    conversionRate = 0.4M;
                    break;
                default:

                    break;
            }

            // Every rate is cut to 60% of its table value, e.g. Needs 0.76 × 0.6 = 0.456, the
            // share of non-buying visitors counted as buyers with signage.
            conversionRate *= 0.6M;

            TextView gainAveragePurchaseTextView = new TextView(this);
            gainAveragePurchaseTextView.Text = "Average dollar value per sale";
            resultLinearLayout.AddView(gainAveragePurchaseTextView);

            // The checks above let through only text that Parse reads.
            decimal averagePurchaseBase = decimal.Parse(dollarPerSaleEditText.Text);
            // percent scales the average sale, e.g. $50 at 1.10 gives $55.
            decimal averagePurchaseNew = averagePurchaseBase * percent;

            LinearLayout averagePurchaseLinearLayout = new LinearLayout(this);
            averagePurchaseLinearLayout.Orientation = Android.Widget.Orientation.Horizontal;
            // "$#" rounds to whole dollars with no decimals, e.g. 55.00 shows as $55.
            averagePurchaseLinearLayout.AddView(createContainer("No DS", averagePurchaseBase.ToString("$#"), this));
            averagePurchaseLinearLayout.AddView(createContainer("With DS", averagePurchaseNew.ToString("$#"), this));
            // The explicit + or - prefix of this two-section format is what createContainer reads
            // to colour the change green or red.
            averagePurchaseLinearLayout.AddView(createContainer("Improvement", (averagePurchaseNew - averagePurchaseBase).ToString("+$#;-$#"), this));
            resultLinearLayout.AddView(averagePurchaseLinearLayout);

            TextView purchaseDecisionCustomerTextView = new TextView(this);
            purchaseDecisionCustomerTextView.Text = "Number of customers made purchase decision per day";
            resultLinearLayout.AddView(purchaseDecisionCustomerTextView);

            int purchaseDecisionCustomerBase = int.Parse(salePerDayEditText.Text);
            // Visitors per day are visitors per hour times opening hours, e.g. 10 × 10 = 100.
            int customersPerDayBase = int.Parse(customerInStorePerHourEditText.Text)*int.Parse(hoursOpenedPerDayEditText.Text);
            // Only visitors who did not already buy are scaled by the rate and added back: with
            // 100 visitors, 20 sales and rate 0.456, (100 − 20) × 0.456 + 20 = 56.48.
            decimal purchaseDecisionCustomerNew = (((decimal)customersPerDayBase - purchaseDecisionCustomerBase) * conversionRate) + purchaseDecisionCustomerBase;

            LinearLayout purchaseDecisionLinearLayout = new LinearLayout(this);
            purchaseDecisionLinearLayout.Orientation = Android.Widget.Orientation.Horizontal;
            purchaseDecisionLinearLayout.AddView(createContainer("No DS", purchaseDecisionCustomerBase.ToString("#"), this));
            // The count is decimal, so "#" rounds it only for display, e.g. 56.48 shows as 56,
            // while the later sums keep the fraction.
            purchaseDecisionLinearLayout.AddView(createContainer("With DS", purchaseDecisionCustomerNew.ToString("#"), this));
            purchaseDecisionLinearLayout.AddView(createContainer("Improvement", (purchaseDecisionCustomerNew - purchaseDecisionCustomerBase).ToString("+#;-#"), this));
            resultLinearLayout.AddView(purchaseDecisionLinearLayout);


            TextView totalGrossSalePerDayTextView = new TextView(this);
            totalGrossSalePerDayTextView.Text = "Total gross sales per day";
            resultLinearLayout.AddView(totalGrossSalePerDayTextView);

            // Daily gross is buyers times average sale: 20 × $50 = $1000 without signage and 56.48
            // × $55 = $3106.40 with it.
            decimal perDayGrossSale = purchaseDecisionCustomerBase * averagePurchaseBase;
            decimal perDayGrossSaleNew = purchaseDecisionCustomerNew * averagePurchaseNew;

            LinearLayout perDayGrossSaleLinearLayout = new LinearLayout(this);
            perDayGrossSaleLinearLayout.Orientation = Android.Widget.Orientation.Horizontal;
            perDayGrossSaleLinearLayout.AddView(createContainer("No DS", perDayGrossSale.ToString("$#"), this));
            perDayGrossSaleLinearLayout.AddView(createContainer("With DS", perDayGrossSaleNew.ToString("$#"), this));
            perDayGrossSaleLinearLayout.AddView(createContainer("Improvement", (perDayGrossSaleNew - perDayGrossSale).ToString("+$#;-$#"), this));
            resultLinearLayout.AddView(perDayGrossSaleLinearLayout);



            TextView totalGrossSalePerMonthTextView = new TextView(this);
            totalGrossSalePerMonthTextView.Text = "Total gross sale per month";
            resultLinearLayout.AddView(totalGrossSalePerMonthTextView);

            // A month is counted as four weeks, so 5 days a week gives 20 selling days, and $1000
            // a day gives $20000.
            int grossMultiplier = int.Parse(daysOpenedPerWeekEditText.Text) * 4;
            decimal perMonthGrossSale = perDayGrossSale * grossMultiplier;
            decimal perMonthGrossSaleNew = perDayGrossSaleNew * grossMultiplier;

            LinearLayout perMonthGrossSaleLinearLayout = new LinearLayout(this);
            perMonthGrossSaleLinearLayout.Orientation = Android.Widget.Orientation.Horizontal;
            perMonthGrossSaleLinearLayout.AddView(createContainer("No DS", perMonthGrossSale.ToString("$#"), this));
            perMonthGrossSaleLinearLayout.AddView(createContainer("With DS", perMonthGrossSaleNew.ToString("$#"), this));
            perMonthGrossSaleLinearLayout.AddView(createContainer("Improvement", (perMonthGrossSaleNew - perMonthGrossSale).ToString("+$#;-$#"), this));
            resultLinearLayout.AddView(perMonthGrossSaleLinearLayout);


            TextView roiAnalysisTextView = new TextView(this);
            roiAnalysisTextView.Text = "Return on investment (Month)";
            resultLinearLayout.AddView(roiAnalysisTextView);

            decimal priceOfDisplay = decimal.Parse(costOfOwningDigitalSignageEditText.Text);
            decimal serviceCostPerMonth = decimal.Parse(monthlyCostEditText.Text);
            // Profit is taken as 20% of the daily gross gain, e.g. ($3106.40 − $1000) × 0.2 =
            // $421.28.
            decimal profit = (perDayGrossSaleNew - perDayGrossSale) * 0.2M;

            //break even point
            int breakEvenPoint = 0;
            // breakEvenPoint stops counting once the balance first drops below zero, while
            // greatROI keeps counting until the loop ends.
            int greatROI = 0;
            bool breakEvenChecker = false;
            // The running balance still owed starts at the display price, then grows by the
            // service cost and shrinks by the profit each month.
            decimal investment = priceOfDisplay;

            // At most 48 months are simulated. With price $10000, service $500 and monthly profit
            // $8425.60, month 1 leaves $2074.40 and month 2 leaves −$5851.20, so break-even is 2.
            // Month 3 leaves −$13776.80, below −$10000, so the loop stops at 3.
            for (int i = 0; i < 48; i++)
            {

                if (!breakEvenChecker)
                {
                    breakEvenPoint ++;
                }

                greatROI ++;
                investment += serviceCostPerMonth;

                // Profit is per day, so multiplying by grossMultiplier turns it into a month's
                // profit, e.g. $421.28 × 20 = $8425.60.
                investment -= profit * grossMultiplier;

                // Because of the else, the stop test is skipped in the month break-even is
                // reached. The loop ends once the balance is below minus the price, a 100% return.
                if (investment < 0 && !breakEvenChecker)
                {
                    breakEvenChecker = true;
                }
                else if (investment < -priceOfDisplay)
                {
                    break;
                }
            }

            LinearLayout roiSecondLinearLayout = new LinearLayout(this);
            roiSecondLinearLayout.Orientation = Android.Widget.Orientation.Horizontal;

            roiSecondLinearLayout.AddView(createContainer("Break Even", breakEvenPoint.ToString(), this));
            roiSecondLinearLayout.AddView(createContainer("+100% ROI", greatROI.ToString(), this));
            // The counts are equal only when break-even is not reached before the 48th month,
            // since otherwise greatROI keeps counting past it; the verdict's leading - or + again
            // sets its colour.
            roiSecondLinearLayout.AddView(createContainer("DS Feasible", breakEvenPoint == greatROI ? "-Not Good" : "+Good", this));
            resultLinearLayout.AddView(roiSecondLinearLayout);
        }


        /// <summary>
        /// Builds one cell: a small centred title over a large centred value, in a vertical
        /// container with right padding and a minimum width.
        /// </summary>
        private LinearLayout createContainer(string Title, string Value, Context currentContext)
        {
            LinearLayout viewContainer = new LinearLayout(currentContext);
            viewContainer.Orientation = Android.Widget.Orientation.Vertical;
            viewContainer.SetPadding(0, 0, 40, 0);
            // The minimum width is a quarter of the display width in pixels, e.g. 200 on an
            // 800-pixel screen, so three cells fill most of a row.
            viewContainer.SetMinimumWidth(WindowManager.DefaultDisplay.Width * 25 / 100);

            TextView viewTitle = new TextView(currentContext);
            viewTitle.Text = Title;
            viewTitle.TextSize = 16.0F;
            viewTitle.Gravity = Android.Views.GravityFlags.CenterHorizontal;
            viewContainer.AddView(viewTitle);

            TextView viewValue = new TextView(currentContext);
            viewValue.Text = Value;
            viewValue.TextSize = 28.0F;
            viewValue.Gravity = Android.Views.GravityFlags.CenterHorizontal;

            // Only a value starting with + turns green and only one starting with - turns red;
            // other text, and an empty string, keep the default colour.
            if (Value.Length > 0 && Value[0] == '+')
            {
                viewValue.SetTextColor(Android.Graphics.Color.Green);
            }
            else if (Value.Length > 0 && Value[0] == '-')
            {
                viewValue.SetTextColor(Android.Graphics.Color.Red);
            }

            viewContainer.AddView(viewValue);

            return viewContainer;
        }


    }
}
