/*
 * Reads a reply shaped as {query:{count, created, lang, results:{rate:[...]}}}. The query object
 * supplies the scalar fields, and the nested rate array becomes the RatesInfo list. Writing is not
 * supported.
 */
namespace Canducci.QuoteDolar
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public class DolarInfoConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(DolarInfo);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var reply = JObject.Load(reader);

            // ToObject uses a default serializer that does not carry this converter, so the inner
            // DolarInfo is built by the JsonConstructor and is not passed back through ReadJson.
            var info = reply.SelectToken("query").ToObject<DolarInfo>();
            var property = info.GetType().GetProperty("RatesInfo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            if (property != null)
                property.SetValue(info, reply.SelectToken("query.results.rate")?.ToObject<List<RatesInfo>>());
            return info;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
