using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using LansaLor.GlobalMemoryCache;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LansaLor.Tests
{
    /// <summary>
    /// The app on the device, with the services started on a free port and the proxy pointed at them.
    /// </summary>
    public static class App
    {
        public static readonly string ServicesProxy;

        static App()
        {
            // Prices in dollars, as the README's LANG=en_US.UTF-8 gives.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            ServicesProxy = "http://" + Services.Program.Start(0).LocalEndpoint;
            WebRequest.DefaultWebProxy = new WebProxy(ServicesProxy);
        }

        // Everything the device printed, from the start activity's first screen on.
        public static string Run(Type activity, params string[] commands)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;
            var output = new StringWriter();
            Device.Program.Run(activity, new StringReader(string.Join("\n", commands)), output);
            return output.ToString();
        }

        // The lines of the last screen printed, trimmed.
        public static string[] Screen(string output) =>
            output.Substring(output.LastIndexOf("=== ")).Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();

        // The lines below resultLinearLayout on the last screen.
        public static string[] Results(string output) => Screen(output).SkipWhile(l => l != "resultLinearLayout").Skip(1).ToArray();

        public static void LogIn()
        {
            if (MemoryCache.HDTV_OPTION_ARRAY == null)
                Run(typeof(Login), "type loginEditText sales", "type passwordEditText demo123", "click loginButton");
        }

        // The rows of the services' data file, as name and price.
        public static IEnumerable<string> DataFileRows() =>
            File.ReadAllLines("hdtv-options.tsv").Skip(1).Select(l => l.Split('\t')).Select(c => c[1] + " " + c[10]);
    }
}
