/*
 * Exposes two appSettings values, re-reading configuration on every property get and caching the
 * last value that parsed in a static field.
 */
using System;
using System.Configuration;

namespace Galritec.Integrador.Framework
{
    public static class VersionIntegrator
    {
        private static bool _ForceStartEligibleCampaign = false;
        private static int _programBalanceId = 0;

        public static bool ForceStartEligibleCampaign
        {
            get
            {
                try
                {
                    // "True" reads as true. A missing key returns the last parsed value (false at
                    // start). An unparsable value such as "yes" returns false but leaves the cache
                    // unchanged.
                    if (ConfigurationManager.AppSettings["ForceStartEligibleCampaign"] != null)
                         _ForceStartEligibleCampaign = Convert.ToBoolean(ConfigurationManager.AppSettings["ForceStartEligibleCampaign"].ToString().ToLower());
                }
                catch
                {
                    return false;
                }

                return _ForceStartEligibleCampaign;
            }        
        }

        public static int ProgramBalanceId
        {
            get
            {
                try
                {
                    // "42" gives 42; text, or a number beyond the Int32 range, throws inside the
                    // try and yields 0.
                    if (ConfigurationManager.AppSettings["programBalanceId"] != null)
                        _programBalanceId = Convert.ToInt32(ConfigurationManager.AppSettings["programBalanceId"].ToString().ToLower());
                }
                catch
                {
                    return 0;
                }

                return _programBalanceId;
            }
        }
    }
}
