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
            WebRequest.DefaultWebProxy = new WebProxy(ClosedPort());
            try
            {
                App.Run(typeof(Login), "type loginEditText sales", "type passwordEditText demo123", "click loginButton");
            }
            finally
            {
                WebRequest.DefaultWebProxy = new WebProxy(App.ServicesProxy);
            }

            Assert.IsType<Login>(Host.Top);
            Assert.Equal("Cannot Establish Connection", Host.Dialog.Title);
        }

        [Fact]
        public void FailedDownloadAfterLoginShowsCannotEstablishConnection()
        {
            WebRequest.DefaultWebProxy = new CrmUnreachable();
            try
            {
                // The device waits as long as the progress dialog shows.
                Assert.True(Task.Run(() => App.Run(typeof(Login), "type loginEditText sales", "type passwordEditText demo123", "click loginButton")).Wait(20000));
            }
            finally
            {
                WebRequest.DefaultWebProxy = new WebProxy(App.ServicesProxy);
            }

            Assert.IsType<Login>(Host.Top);
            Assert.Equal("Cannot Establish Connection", Host.Dialog.Title);
        }

        private static string ClosedPort()
        {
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
            public Uri GetProxy(Uri destination) => new Uri(destination.AbsolutePath.Contains("CRMInfoCollection") ? closed : App.ServicesProxy);
            public bool IsBypassed(Uri host) => false;
        }
    }
}
