/*
 * Hosts the app's four screens as tabs, each running its own activity through an intent; the order
 * of the CreateTab calls sets the tab order.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace LansaLor
{
    [Activity(Label = "MainMenu", Theme = "@android:style/Theme.NoTitleBar")]
    public class MainMenu : TabActivity
    {
        private TabHost tabHost;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.MainMenu);

            CreateTab(typeof(OutsideFacingCalculator), "outside_facing_calculator", "Outside Facing", 0);
            CreateTab(typeof(InsideFacingCalculator), "inside_facing_calculator", "Inside Facing", 0);
            CreateTab(typeof(HDTVInventory), "tv_finder", "HDTV Inventory", 0);
            CreateTab(typeof(FactsSheet), "facts_sheet", "Facts Sheet", 0);
        }

        /// <summary>
        /// The tag names the tab within TabHost, the label is the text on its indicator, and the
        /// tab's content is an intent that starts the given activity type.
        /// </summary>
        private void CreateTab(Type activityType, string tag, string label, int drawableId)
        {
            Intent intent = new Intent(this, activityType);
            intent.AddFlags(ActivityFlags.NewTask);

            TabHost.TabSpec spec = TabHost.NewTabSpec(tag);
            spec.SetIndicator(label);
            spec.SetContent(intent);

            TabHost.AddTab(spec);
        }
    }
}
