/*
 * Shows the static FactsSheet layout as an activity, with no input handling or state of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace LansaLor
{
    [Activity(Label = "FactsSheet")]
    public class FactsSheet : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FactsSheet);
        }
    }
}
