/*
 * Downloads the quote reply as a string through one WebClient, either blocking or as an awaitable
 * task.
 */
namespace Canducci.QuoteDolar
{
    using System;
    using System.Net;
    using System.Threading.Tasks;

    internal class DolarCurl : IDisposable
    {
        private const string BASEURL = @"https://query.yahooapis.com/v1/public/yql";
        /// <summary>
        /// The base address comes from the QUOTEDOLAR_BASEURL environment variable when it is set,
        /// and from BASEURL otherwise. The fixed query string is appended once, when the instance
        /// is created, so changing the variable later does not affect an existing instance.
        /// </summary>
        private string URL =
            (Environment.GetEnvironmentVariable("QUOTEDOLAR_BASEURL") ?? BASEURL) +
            "?q=select%20*%20from%20yahoo.finance.xchange%20where%20pair%20in%20(%22USDBRL%22%2C%22EURBRL%22%2C%22CNYBRL%22)&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys&callback=&lang=pt-BR";
        
        private WebClient _webClient;

        public DolarCurl() => this._webClient = new WebClient();

        public string Get() => this._webClient.DownloadString(this.URL);

        public async Task<string> GetAsync() => await this._webClient.DownloadStringTaskAsync(this.URL);

        public void Dispose()
        {
            if (this._webClient != null) this._webClient.Dispose();
            this._webClient = null;
        }
    }
}
