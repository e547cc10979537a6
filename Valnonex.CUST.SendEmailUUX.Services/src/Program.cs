using System;
using System.Configuration;
using System.Web.Http;
using Microsoft.Owin.Hosting;
using Owin;

namespace Valnonex.CUST.SendEmailUUX.Services
{
    /// <summary>
    /// Self-host of the SendEmail service: maps the attribute routes of the controllers on 127.0.0.1 and the port of the setting "Port".
    /// </summary>
    public static class Program
    {
        public static IDisposable Start(int port) =>
            WebApp.Start($"http://127.0.0.1:{port}/", app =>
            {
                var config = new HttpConfiguration();
                config.MapHttpAttributeRoutes();
                app.UseWebApi(config);
            });

        public static void Main()
        {
            var port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "9010");
            using (Start(port))
            {
                Console.WriteLine($"listening on http://127.0.0.1:{port}/ (Enter stops)");
                Console.ReadLine();
            }
        }
    }
}
