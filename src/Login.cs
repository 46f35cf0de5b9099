/*
 * Acts as the launcher screen: it checks the typed username and password with an authentication
 * service and, on success, downloads HDTV option data into a shared in-memory cache before opening
 * the main menu. The credential check runs on the UI thread inside the click handler, while the
 * download runs on a separate thread behind a progress dialog. A failure at either stage shows an
 * alert whose OK button does nothing more, leaving the user on this screen to try again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System;

namespace LansaLor
{
    [Activity(Label = "NS-Sales Tools", MainLauncher = true, Theme = "@android:style/Theme.NoTitleBar")]
    public class Login : Activity
    {
        private Button loginButton;
        private EditText loginEditText, passwordEditText;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Login);

            loginButton = FindViewById<Button>(Resource.Id.loginButton);
            loginButton.Click += new EventHandler(loginButton_Click);

            loginEditText = FindViewById<EditText>(Resource.Id.loginEditText);
            passwordEditText = FindViewById<EditText>(Resource.Id.passwordEditText);
        }

        /// <summary>
        /// The outer catch covers only exceptions thrown on the UI thread, such as from the
        /// authentication call; errors on the download thread are handled by that thread's own try
        /// block.
        /// </summary>
        private void loginButton_Click(object sender, EventArgs e)
        {
            try
            {
                InternalAuthentication.InternalAuthentication authentication = new InternalAuthentication.InternalAuthentication();

                bool isAuthenticated = authentication.IsAuthenticated("ad", loginEditText.Text, passwordEditText.Text);

                Console.WriteLine("RESULT = " + isAuthenticated);

                if (!isAuthenticated)
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetTitle("Invalid Account");
                    builder.SetMessage("Invalid username and password. Please try again");
                    builder.SetPositiveButton("OK", alertDialogOKClicked);
                    builder.Show();
                    return;
                }

                // The dialog stays up until the background thread below has filled the cache or failed.
                ProgressDialog progressDialog = ProgressDialog.Show(this, "Please Wait...", "Downloading offline cache data....", true);
                
                // The download runs off the UI thread, so every dialog or activity change made
                // from it goes through RunOnUiThread.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate {


                    // A failed download closes the progress dialog and opens no menu on an empty cache.
                    try
                    {
                        cacheHDTVData();
                    }
                    catch (Exception)
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle("Cannot Establish Connection");
                            builder.SetMessage("Cannot download the offline cache data. Please make sure you are connected to internet and try it again.");
                            builder.SetPositiveButton("OK", alertDialogOKClicked);
                            builder.Show();
                        });
                        return;
                    }

                        //Done handling
                        RunOnUiThread(() => progressDialog.Dismiss());

                        // The main menu starts only after the cache has been filled; this activity
                        // is not finished, so it stays beneath the menu.
                        RunOnUiThread(() => StartActivity(typeof(MainMenu)));

                    })).Start();
            }
            catch (Exception)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("Cannot Establish Connection");
                builder.SetMessage("Cannot contact Cytaren Authentication Server. Please make sure you are connected to internet and try it again.");
                builder.SetPositiveButton("OK", alertDialogOKClicked);
                builder.Show();
            }
        }

        /// <summary>
        /// Shared by all alerts; closing the dialog is all the OK button does.
        /// </summary>
        private void alertDialogOKClicked(object sender, DialogClickEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the cached option array and records the sync time; any exception from the
        /// download propagates to the caller, which shows the connection alert.
        /// </summary>
        private void cacheHDTVData()
        {
            CRMInfoCollection.CRMInfoCollection hdtvOptions = new CRMInfoCollection.CRMInfoCollection();

            GlobalMemoryCache.MemoryCache.HDTV_OPTION_ARRAY = hdtvOptions.GetLatestHDTVOptions();
            GlobalMemoryCache.MemoryCache.DATA_SYNC_TIME = DateTime.Now;

            // Holds the background thread, and with it the progress dialog, for four more seconds
            // after the data is stored.
            System.Threading.Thread.Sleep(4000);
        }

    }
}
