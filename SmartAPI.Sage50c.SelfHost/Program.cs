/*
 * Starts a self-hosted ASP.NET Web API server at the configured address and keeps the process
 * alive. Start first assigns Shared.SmartApp, then builds an attribute-routed, JSON-only
 * configuration and opens the server synchronously.
 */
using S50cBL22;
using SmartFramework.Sage50c;
using System;
using System.Configuration;
using System.Threading;
using System.Web.Http;
using System.Web.Http.SelfHost;

namespace SmartAPI.Sage50c.SelfHost
{
    public static class Program
    {
        /// <summary>
        /// Serves the API on the BaseAddress setting (SmartAPI.Sage50c.SelfHost.exe.config) over the Sage 50c company (SAGE50C_DB) until stopped.
        /// </summary>
        public static void Main()
        {
            string baseAddress = ConfigurationManager.AppSettings["BaseAddress"];
            using (Start(baseAddress))
            {
                Console.WriteLine("SmartAPI listening on " + baseAddress);
                // Blocks forever, because returning would dispose the server through the using
                // block and stop the listening.
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static HttpSelfHostServer Start(string baseAddress)
        {
            Shared.SmartApp = new SageSmartApp(new SageEngine(), "SmartAPI");

            HttpSelfHostConfiguration config = new HttpSelfHostConfiguration(baseAddress);
            config.MapHttpAttributeRoutes();
            // Without the XML formatter, responses are serialized as JSON even when a client asks
            // for XML.
            config.Formatters.Remove(config.Formatters.XmlFormatter);

            HttpSelfHostServer server = new HttpSelfHostServer(config);
            // Wait blocks until the listener is open, and a failure to open is rethrown here
            // wrapped in an AggregateException.
            server.OpenAsync().Wait();
            return server;
        }
    }
}
