/*
 * Turns a reply string into a DolarInfo through DolarInfoConverter, either directly or on a
 * separate task.
 */
namespace Canducci.QuoteDolar
{
    using Newtonsoft.Json;
    using System;
    using System.Threading.Tasks;

    internal class DolarConvert : IDisposable
    {
        public DolarConvert() { }

        public DolarInfo Get(string json) => JsonConvert.DeserializeObject<DolarInfo>(json, new DolarInfoConverter());

        /// <summary>
        /// Runs the same synchronous parse on a task started by the task factory.
        /// </summary>
        public async Task<DolarInfo> GetAsync(string json) => await Task.Factory.StartNew(() => Get(json));

        public void Dispose() => GC.SuppressFinalize(this);
    }
}
