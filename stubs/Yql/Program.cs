// Stand-in for the YQL web service that DolarCurl's URL names, which no longer answers. It serves
// the one query DolarCurl sends: the rate of each quoted pair, computed from a rates file that gives
// each currency's value in a common unit.
namespace Yql
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Reads the rates file, one currency a line ("USD 5.4120"), and answers on the prefix until
        /// the returned listener is stopped.
        /// </summary>
        public static HttpListener Start(string prefix, string ratesFile)
        {
            var values = File.ReadLines(ratesFile)
                .Select((line) => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where((fields) => fields.Length == 2)
                .ToDictionary((fields) => fields[0], (fields) => decimal.Parse(fields[1], CultureInfo.InvariantCulture));
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() => Serve(listener, values)) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(HttpListener listener, Dictionary<string, decimal> values)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                var body = Encoding.UTF8.GetBytes(Reply(context.Request.QueryString, values));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string Reply(NameValueCollection query, Dictionary<string, decimal> values)
        {
            var now = DateTime.UtcNow;
            var rates = Regex.Matches(query["q"] ?? "", "\"([A-Z]{3})([A-Z]{3})\"")
                .Where((pair) => values.ContainsKey(pair.Groups[1].Value) && values.ContainsKey(pair.Groups[2].Value))
                .Select((pair) =>
                {
                    var rate = values[pair.Groups[1].Value] / values[pair.Groups[2].Value];
                    return new Dictionary<string, string>
                    {
                        ["id"] = pair.Groups[1].Value + pair.Groups[2].Value,
                        ["Name"] = pair.Groups[1].Value + "/" + pair.Groups[2].Value,
                        ["Rate"] = Format(rate),
                        ["Date"] = now.ToString("M/d/yyyy", CultureInfo.InvariantCulture),
                        ["Time"] = now.ToString("h:mmtt", CultureInfo.InvariantCulture).ToLowerInvariant(),
                        ["Ask"] = Format(rate * 1.0005m),
                        ["Bid"] = Format(rate),
                    };
                })
                .ToList();
            return JsonConvert.SerializeObject(new
            {
                query = new
                {
                    count = rates.Count,
                    created = now.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                    lang = query["lang"],
                    results = rates.Count == 0 ? null : new { rate = rates },
                },
            });
        }

        private static string Format(decimal value) => Math.Round(value, 4).ToString("0.0000", CultureInfo.InvariantCulture);
    }
}
