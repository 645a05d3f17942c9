namespace Canducci.QuoteDolar.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using Xunit;

    /// <summary>
    /// Starts the YQL stand-in once, on a free port, with rates the test writes, and points the
    /// library at it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly HttpListener _listener;

        public StandIn()
        {
            // Port 0 lets the OS choose a free port; the listener is stopped at once so that
            // HttpListener can bind that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var rates = Path.GetTempFileName();
            File.WriteAllLines(rates, new[] { "BRL 2", "USD 10.8", "EUR 12.5", "CNY 1.5" });
            this._listener = Yql.Program.Start($"http://127.0.0.1:{port}/", rates);
            Environment.SetEnvironmentVariable("QUOTEDOLAR_BASEURL", $"http://127.0.0.1:{port}/v1/public/yql");
        }

        public void Dispose() => this._listener.Stop();
    }

    public class DolarTests : IClassFixture<StandIn>
    {
        private static void AssertQuotes(DolarInfo info)
        {
            Assert.Equal(3, info.Count);
            Assert.Equal("pt-BR", info.Lang);
            Assert.Equal(new[] { "USDBRL", "EURBRL", "CNYBRL" }, info.RatesInfo.Select((x) => x.Id));
            Assert.Equal(new[] { 5.4m, 6.25m, 0.75m }, info.RatesInfo.Select((x) => x.Rate));
            Assert.Equal(new[] { 5.4m, 6.25m, 0.75m }, info.RatesInfo.Select((x) => x.Bid));
        }

        [Fact]
        public void DolarInfoDownloadsAndReadsTheQuotes()
        {
            using (var dolar = new Dolar()) AssertQuotes(dolar.DolarInfo());
        }

        [Fact]
        public async Task DolarInfoAsyncDownloadsAndReadsTheQuotes()
        {
            using (var dolar = new Dolar()) AssertQuotes(await dolar.DolarInfoAsync());
        }

        [Fact]
        public void LookupsGiveTheirPairOrNull()
        {
            using (var dolar = new Dolar())
            {
                var rates = dolar.DolarInfo().RatesInfo;
                Assert.Equal("EURBRL", rates.GetRatesInfo(RatesInfoType.EURBRL).Id);
                Assert.Equal("USDBRL", rates.GetRatesInfoUSDBRL().Id);
                Assert.Equal("EURBRL", rates.GetRatesInfoEURBRL().Id);
                Assert.Equal("CNYBRL", rates.GetRatesInfoCNYBRL().Id);
                Assert.Null(rates.Where((x) => x.Id != "CNYBRL").ToList().GetRatesInfoCNYBRL());
            }
        }

        [Fact]
        public void DisposeTwiceDoesNothingAndLaterDownloadsThrow()
        {
            var dolar = new Dolar();
            dolar.Dispose();
            dolar.Dispose();
            // The test expects a disposed Dolar to fail with NullReferenceException, not
            // ObjectDisposedException.
            Assert.Throws<NullReferenceException>(() => dolar.DolarInfo());
        }
    }
}
