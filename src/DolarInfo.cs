/*
 * Holds the result of one query: the count, the creation time, the language and the list of rates.
 * Its setters are private.
 */
namespace Canducci.QuoteDolar
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public sealed class DolarInfo
    {
        /// <summary>
        /// Json.NET builds the object through this constructor and fills the parameters by name.
        /// </summary>
        [JsonConstructor]
        public DolarInfo(int Count, DateTime Created, string Lang, List<RatesInfo> RatesInfo)
        {
            this.Count = Count;
            this.Created = Created;
            this.Lang = Lang;
            this.RatesInfo = RatesInfo;
        }

        [JsonProperty("count")]
        public int Count { get; private set; }

        [JsonProperty("created")]
        public DateTime Created { get; private set; }

        [JsonProperty("lang")]
        public string Lang { get; private set; }

        /// <summary>
        /// This property has no JSON name. DolarInfoConverter assigns it by reflection from
        /// query.results.rate, because the private setter cannot be assigned directly.
        /// </summary>
        public List<RatesInfo> RatesInfo { get; private set; }
    }
}
