/*
 * Provides extension lookups that pick one rate from a RatesInfo list by its Id.
 */
namespace Canducci.QuoteDolar
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class Methods
    {
        /// <summary>
        /// Compares each Id with the enum member's name. For example, RatesInfoType.EURBRL matches
        /// only the Id "EURBRL", with the same case. Returns null when the list is empty or no rate
        /// matches.
        /// </summary>
        public static RatesInfo GetRatesInfo(this List<RatesInfo> rates, RatesInfoType InfoType) => 
            rates.Where((x) => { return x.Id == Enum.GetName(typeof(RatesInfoType), InfoType); }).FirstOrDefault();

        public static RatesInfo GetRatesInfoUSDBRL(this List<RatesInfo> rates) => rates.GetRatesInfo(RatesInfoType.USDBRL);

        public static RatesInfo GetRatesInfoEURBRL(this List<RatesInfo> rates) => rates.GetRatesInfo(RatesInfoType.EURBRL);

        public static RatesInfo GetRatesInfoCNYBRL(this List<RatesInfo> rates) => rates.GetRatesInfo(RatesInfoType.CNYBRL);
    }
}
