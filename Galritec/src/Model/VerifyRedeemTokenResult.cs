/*
 * Reports a redeem-token check with a timestamp and redemption limits; the percentage is nullable,
 * so its absence stays distinct from 0.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class VerifyRedeemTokenResult : GalritecApiResult
    {
        /// <summary>
        /// With Newtonsoft.Json, DefaultValueHandling.Ignore leaves Timestamp out of serialized
        /// JSON when it is 0.0; NullValueHandling has no effect on a non-nullable double.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Timestamp { get; set; }

        public decimal ValorLimiteResgate { get; set; }

        public decimal ValorMinimoVendaResgate { get; set; }

        public decimal? PercentualLimiteResgate { get; set; }
    }
}
