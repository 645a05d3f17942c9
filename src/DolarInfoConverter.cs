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
            var s = JObject.Load(reader);

            // Throws if the reply has no "query" object, since SelectToken then returns null.
            var r = s.SelectToken("query").ToObject<DolarInfo>();
            // Reflection is used because the setter is private; BindingFlags.Public still finds
            // the public property.
            var pr = r.GetType().GetProperty("RatesInfo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            if (pr != null)
                pr.SetValue(r, s.SelectToken("query.results.rate")?.ToObject<List<RatesInfo>>());
            return r;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
