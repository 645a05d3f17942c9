/*
 * Feeds hand-written JSON in the YQL reply shape straight to DolarInfoConverter through Json.NET,
 * with no network, and checks how it maps counts, times, rate strings and an empty or malformed
 * reply.
 */
namespace Canducci.QuoteDolar.Tests
{
    using System;
    using Newtonsoft.Json;
    using Xunit;

    public class DolarInfoConverterTests
    {
        private static DolarInfo Read(string json) => JsonConvert.DeserializeObject<DolarInfo>(json, new DolarInfoConverter());

        [Fact]
        public void ReadsRatesWithTheirTimeOfDay()
        {
            // Rates arrive as strings and dates as month/day/year; the asserts below expect
            // decimals and a midnight DateTime.
            var info = Read(@"{""query"":{""count"":2,""created"":""2026-12-14T18:41:00Z"",""lang"":""pt-BR"",""results"":{""rate"":[
                {""id"":""USDBRL"",""Name"":""USD/BRL"",""Rate"":""5.4120"",""Date"":""12/14/2026"",""Time"":""6:41pm"",""Ask"":""5.4147"",""Bid"":""5.4120""},
                {""id"":""EURBRL"",""Name"":""EUR/BRL"",""Rate"":""6.3410"",""Date"":""12/14/2026"",""Time"":""12:30am"",""Ask"":""6.3442"",""Bid"":""6.3410""}]}}}");
            Assert.Equal(2, info.Count);
            // DateTime equality ignores Kind, so this only checks that the Z time stays 18:41 and
            // is not moved to local time.
            Assert.Equal(new DateTime(2026, 12, 14, 18, 41, 0), info.Created);
            var usd = info.RatesInfo[0];
            Assert.Equal(("USDBRL", "USD/BRL", 5.4120m, 5.4147m, 5.4120m, new DateTime(2026, 12, 14)), (usd.Id, usd.Name, usd.Rate, usd.Ask, usd.Bid, usd.Date));
            Assert.Equal(new TimeSpan(18, 41, 0), usd.Time);
            Assert.Equal("6:41pm", usd.TimeOfString);
            // 12:30am is half past midnight, so the 12 must map to hour 0, while 6:41pm above adds
            // 12 hours.
            Assert.Equal(new TimeSpan(0, 30, 0), info.RatesInfo[1].Time);
        }

        [Fact]
        public void ReplyWithNoRatesGivesNullRatesInfo()
        {
            var info = Read(@"{""query"":{""count"":0,""created"":""2026-12-14T18:41:00Z"",""lang"":""pt-BR"",""results"":null}}");
            Assert.Equal((0, "pt-BR"), (info.Count, info.Lang));
            Assert.Null(info.RatesInfo);
        }

        [Fact]
        public void ReplyWithoutQueryThrows() =>
            Assert.Throws<NullReferenceException>(() => Read(@"{""error"":{""description"":""No definition found""}}"));
    }
}
