/*
 * Downloads the quotes once through Dolar and prints the reply's count, creation time and
 * language, then one line per RatesInfoType value.
 */
namespace Canducci.QuoteDolar.Example
{
    using System;

    public static class Program
    {
        public static void Main()
        {
            using (var dolar = new Dolar())
            {
                var info = dolar.DolarInfo();
                Console.WriteLine($"count: {info.Count}, created: {info.Created:u}, lang: {info.Lang}");
                foreach (RatesInfoType type in Enum.GetValues(typeof(RatesInfoType)))
                {
                    // A reply with no results has a null RatesInfo, so the ?. turns that case into
                    // a null rate as well.
                    var rate = info.RatesInfo?.GetRatesInfo(type);
                    Console.WriteLine(rate == null
                        ? $"{type}: no rate"
                        : $"{type}: {rate.Name} rate {rate.Rate} bid {rate.Bid} ask {rate.Ask} date {rate.Date:yyyy-MM-dd} time {rate.Time}");
                }
            }
        }
    }
}
