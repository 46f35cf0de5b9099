/*
 * Exercises the login screen against the services. A valid pair downloads the catalogue into
 * MemoryCache and opens the main menu, while a wrong password or an unreachable service keeps
 * Login on top with an error dialog. Connection failures are produced by swapping the process-wide
 * default web proxy for one that points at a closed local port.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Android.App;
using LansaLor.GlobalMemoryCache;
using Xunit;

namespace LansaLor.Tests
{
    public class LoginTests
    {
        [Fact]
        public void ListedPairDownloadsTheCatalogueThenOpensTheMainMenu()
        {
            // Taken before logging in so the sync time can be checked to fall within the test's
            // run.
            DateTime before = DateTime.Now;
            string output = App.Run(typeof(Login), "type loginEditText sales", "type passwordEditText demo123", "click loginButton");

            Assert.Contains("dialog: Please Wait... - Downloading offline cache data....", output);
            Assert.IsType<MainMenu>(Host.Top);
            Assert.Equal(App.DataFileRows(), MemoryCache.HDTV_OPTION_ARRAY.Select(o => o.DisplayProductName + " " + o.Price.ToString("0.00", CultureInfo.InvariantCulture)));
            Assert.InRange(MemoryCache.DATA_SYNC_TIME, before, DateTime.Now);
        }

        [Fact]
        public void WrongPasswordShowsInvalidAccountOnLogin()
        {
            App.Run(typeof(Login), "type loginEditText sales", "type passwordEditText demo1234", "click loginButton");

            Assert.IsType<Login>(Host.Top);
            Assert.Equal("Invalid Account", Host.Dialog.Title);
        }

        [Fact]
        public void NoServiceReachableShowsCannotEstablishConnection()
        {
            LogInThrough(new WebProxy(ClosedPort()));

            Assert.IsType<Login>(Host.Top);
            Assert.Equal("Cannot Establish Connection", Host.Dialog.Title);
        }

        [Fact]
        public void FailedDownloadAfterLoginShowsCannotEstablishConnection()
        {
            // Unlike the closed-port proxy, this lets the credential check succeed, so the failure
            // comes from the catalogue download alone.
            LogInThrough(new CrmUnreachable());

            Assert.IsType<Login>(Host.Top);
            Assert.Equal("Cannot Establish Connection", Host.Dialog.Title);
        }

        // Logs in with the proxy given, then points it back at the services. App is set up first, as
        // its static constructor points the proxy at the services.
        private static void LogInThrough(IWebProxy proxy)
        {
            string services = App.ServicesProxy;
            WebRequest.DefaultWebProxy = proxy;
            // The finally restores the proxy even when the wait times out, so later tests reach
            // the services again.
            try
            {
                // The device waits as long as the progress dialog shows.
                Assert.True(Task.Run(() => App.Run(typeof(Login), "type loginEditText sales", "type passwordEditText demo123", "click loginButton")).Wait(20000));
            }
            finally
            {
                WebRequest.DefaultWebProxy = new WebProxy(services);
            }
        }

        private static string ClosedPort()
        {
            // Port 0 lets the system choose a free port; stopping the listener straight away
            // leaves nothing accepting connections there.
            var stopped = new TcpListener(IPAddress.Loopback, 0);
            stopped.Start();
            stopped.Stop();
            return "http://" + stopped.LocalEndpoint;
        }

        // Lets the login through to the services and sends the CRM download to a closed port.
        private class CrmUnreachable : IWebProxy
        {
            private readonly string closed = ClosedPort();
            public ICredentials Credentials { get; set; }
            /// <summary>
            /// Requests whose path names CRMInfoCollection go to the closed port; everything else
            /// goes to the services proxy.
            /// </summary>
            public Uri GetProxy(Uri destination) => new Uri(destination.AbsolutePath.Contains("CRMInfoCollection") ? closed : App.ServicesProxy);
            /// <summary>
            /// Returning false sends every request through GetProxy.
            /// </summary>
            public bool IsBypassed(Uri host) => false;
        }
    }
}
