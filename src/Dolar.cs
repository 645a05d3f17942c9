/*
 * Fetches a JSON quote reply over HTTP with DolarCurl and turns it into a DolarInfo with
 * DolarConvert. Both helpers are created in the constructor and are released together by Dispose.
 */
namespace Canducci.QuoteDolar
{
    using System;
    using System.Threading.Tasks;

    public class Dolar : IDisposable
    {
        internal DolarCurl _curl;
        internal DolarConvert _convert;

        public Dolar()
        {
            this._curl = new DolarCurl();
            this._convert = new DolarConvert();
        }

        public DolarInfo DolarInfo() => this._convert.Get(this._curl.Get());

        public async Task<DolarInfo> DolarInfoAsync() => await this._convert.GetAsync(await this._curl.GetAsync());

        public void Dispose()
        {
            if (this._curl != null) this._curl.Dispose();
            if (this._convert != null) this._convert.Dispose();
            // Clearing the fields lets a second Dispose call pass without disposing again.
            this._curl = null;
            this._convert = null;
        }
    }
}
