/*
 * Reads the deployment kind from configuration once, when the class is first used, and turns it
 * into flags, an enum and base URLs for the shop portal. The text comes from the Environment
 * connection string, lower-cased, and each flag tests it by substring. IsStage and IsProduction
 * are stored fields, while the food and shopping checks recompute from Environment on every call,
 * and GetShoppingUrl rewrites all three so later reads follow the new value.
 */
using System.Configuration;

namespace Galritec
{
    public class EnvironmentConfig
    {
        /// <summary>
        /// A missing connection string gives an empty text, which contains no stage marker and so
        /// counts as production.
        /// </summary>
        public static string Environment = (ConfigurationManager.ConnectionStrings["Environment"]?.ConnectionString ?? "").ToLower();
        public static bool IsStage = Environment.Contains("stage");
        public static bool IsEnvironmentFood => Environment.Contains("production_food") || Environment.Contains("stage_food");
        public static bool IsEnvironmentShopping => (GetEnviromentEnum() == EnvironmentEnum.Shopping);
        /// <summary>
        /// Static initializers run in text order, so IsStage is already set here.
        /// </summary>
        public static bool IsProduction = !IsStage;

        /// <summary>
        /// An empty or missing setting gives 8; non-numeric text makes Convert.ToInt32 throw during
        /// type initialization.
        /// </summary>
        public static int PublishedAppId = string.IsNullOrEmpty(ConfigurationManager.AppSettings["PublishedAppId"]) ? 8 : System.Convert.ToInt32(ConfigurationManager.AppSettings["PublishedAppId"]);

        /// <summary>
        /// Food is tested before stage, so "stage_food" yields Food, "stage" yields Stage, and
        /// "production" or an empty text yields Shopping.
        /// </summary>
        public static EnvironmentEnum GetEnviromentEnum()
        {
            if (IsEnvironmentFood)
            {
                return EnvironmentEnum.Food;
            }
            if(IsStage)
            {
                return EnvironmentEnum.Stage;
            }
            else
            {
                return EnvironmentEnum.Shopping;
            }

        }

        /// <summary>
        /// This rewrites the shared static state for every caller. Environment switches between its
        /// stage and production form and keeps its food, customer or test kind, so "production_food"
        /// asked for stage becomes "stage_food" and its food host comes back with production.
        /// </summary>
        public static string GetShoppingUrl(bool isStage = false)
        {
            Environment = isStage ? Environment.Replace("production", "stage") : Environment.Replace("stage", "production");
            IsStage = isStage;
            IsProduction = !isStage;

            return UrlEnvironment;
        }


        public static string UrlEnvironment
        {
            get
            {
                // The appSettings key CloudUrl, when present, is the base URL instead of the hosts below.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CloudUrl"]))
                    return ConfigurationManager.AppSettings["CloudUrl"];
                switch(IsProduction)
                {
                    case true:
                        {
                            // With "production_test" this branch returns the test host; any
                            // production text without these markers gets the www host.
                            if (Environment.Contains("production_food"))
                            {
                                return "https://food.shop-portal.example";
                            }
                            if (Environment.Contains("production_customer"))
                            {
                                return "https://privacy.shop-portal.example";
                            }
                            if (Environment.Contains("production_test"))
                            {
                                return "https://test.shop-portal.example";
                            }
                            return "https://www.shop-portal.example";
                        }
                    case false: return "https://stage.shop-portal.example";
                } 
                return "";
            }
        }


        public static string UrlEnvironmentLGPD
        {
            // Unlike UrlEnvironment, no CloudUrl override applies and "production_test" or plain
            // production both give the privacy host.
            get
            {
                switch (IsProduction)
                {
                    case true:
                        {
                            if (Environment.Contains("production_food"))
                            {
                                return "https://food.shop-portal.example";
                            }
                            if (Environment.Contains("production_customer"))
                            {
                                return "https://privacy.shop-portal.example";
                            }
                            return "https://privacy.shop-portal.example";
                        }
                    case false: return "https://stage.shop-portal.example";
                }
                return "";
            }
        }

        /// <summary>
        /// bool.Parse accepts only true or false, in any case; a missing key reads as false.
        /// </summary>
        public static bool LogServiceBusEnable = bool.Parse(ConfigurationManager.AppSettings["LogServiceBusEnable"] ?? "false");

    }
}
