using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
            var stopped = new TcpListener(IPAddress.Loopback, 0);
            stopped.Start();
            stopped.Stop();
            WebRequest.DefaultWebProxy = new WebProxy("http://" + stopped.LocalEndpoint);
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
    }
}
