/*
 * Lists the currency pairs whose names Methods.GetRatesInfo compares with RatesInfo.Id.
 */
namespace Canducci.QuoteDolar
{
    public enum RatesInfoType
    {
        USDBRL,
        EURBRL,
        CNYBRL
    }
}
