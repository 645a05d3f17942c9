/*
 * Represents one exchange-rate entry from the reply. The rate, ask and bid are decimals, and the
 * quote time is parsed from its text field into a TimeSpan.
 */
namespace Canducci.QuoteDolar
{
    using Newtonsoft.Json;
    using System;
    using System.Globalization;

    public sealed class RatesInfo
    {
        [JsonConstructor]
        public RatesInfo(string Id, string Name, decimal Rate, DateTime Date, string TimeOfString, decimal Ask, decimal Bid)
        {
            this.Id = Id;
            this.Name = Name;
            this.Rate = Rate;
            this.Date = Date;
            this.TimeOfString = TimeOfString;
            this.Ask = Ask;
            this.Bid = Bid;
        }

        /// <summary>
        /// Dolar Americano:	USDBRL
        /// Euro:	EURBRL
        /// Yuans:	CNYBRL
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Rate")]
        public decimal Rate { get; set; }

        [JsonProperty("Date")]
        public DateTime Date { get; set; }

        private string timeofstring;
        [JsonProperty("Time")]
        public string TimeOfString
        {
            get { return timeofstring; }
            set
            {
                timeofstring = value;
                // Setting the text also recomputes Time. For example, "5:45PM" parsed with the
                // format h:mmtt gives 17:45:00. Text in any other shape throws FormatException,
                // and null throws ArgumentNullException.
                Time =
                    DateTime.ParseExact(timeofstring, "h:mmtt", CultureInfo.InvariantCulture).TimeOfDay;
            }
        }
        /// <summary>
        /// This value is set only through TimeOfString and is skipped by JSON. It holds a time of
        /// day with no date part.
        /// </summary>
        [JsonIgnore]
        public TimeSpan Time { get; private set; }

        [JsonProperty("Ask")]
        public decimal Ask { get; set; }

        [JsonProperty("Bid")]
        public decimal Bid { get; set; }
    }
}
