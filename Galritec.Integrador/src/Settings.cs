using Microsoft.Win32;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Galritec.Integrador
{
    /// <summary>
    /// IsolatedAccess switches all Get and Set calls from the LocalMachine registry to the exe's
    /// appSettings; Delete and GetKeys always use the registry.
    /// </summary>
    public class Settings
    {
        public static bool IsolatedAccess { get; set; } = false;

        /// <summary>
        /// Saas recupera uma chave de configuração no caso do registry do windows
        /// </summary>
        /// <param name="key">Chave que busca o valor no registry</param>
        /// <returns>Retorna o valor no registry com base na chave pesquisada</returns>
        public static string Get(string key)
        {
            string value = "";

            if (!IsolatedAccess)
            {
                try
                {
                    // The key is opened read-only; a missing key or any failure is swallowed
                    // and yields null.
                    using (RegistryKey registry = Registry.LocalMachine.OpenSubKey(@"Software\Único Sistemas\Integrador"))
                    {
                        // A value stored as a non-string type makes this cast throw, which the
                        // empty catch turns into a null result.
                        value = (string)registry?.GetValue(key);
                    }
                }
                catch { }
            }
            else
            {
                System.Configuration.Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                KeyValueConfigurationElement element = configFile.AppSettings.Settings[key];

                if (element != null) value = element.Value;
            }

            // Missing, empty and whitespace-only values all come back as null, so callers cannot
            // tell an empty setting from an absent one.
            if (string.IsNullOrWhiteSpace(value)) value = null;
            return value;
        }

        /// <summary>
        /// Método auxiliar para manipulação no sistema de chaves
        /// </summary>
        /// <param name="key">Chave que será registrado no registry</param>
        /// <param name="value">Valor que será registrado no registry</param>
        public static void Set(string key, string value)
        {
            if (!IsolatedAccess)
            {
                using (RegistryKey registry = Registry.LocalMachine.CreateSubKey(@"Software\Único Sistemas\Integrador"))
                {
                    // A null value is stored as an empty string, which Get then reports as null.
                    registry.SetValue(key, value ?? "");
                }
            }
            else
            {
                System.Configuration.Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                KeyValueConfigurationElement element = configFile.AppSettings.Settings[key];

                if (element == null)
                    configFile.AppSettings.Settings.Add(key, value);
                else
                    configFile.AppSettings.Settings[key].Value = value;

                // Only modified sections are written back; the refresh makes later
                // ConfigurationManager reads see the new value instead of the cached one.
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
        }

        /// <summary>
        /// Método auxiliar para remover a chave
        /// </summary>
        /// <param name="key">Chave que será removida</param>
        public static void Delete(string key)
        {
            // Opens for writing; if the key does not exist registry is null and the call throws,
            // and DeleteValue throws when the value name is absent.
            using (RegistryKey registry = Registry.LocalMachine.OpenSubKey(@"Software\Único Sistemas\Integrador", true))
            {
                if (key != null)
                    registry.DeleteValue(key);
            }
        }

        /// <summary>
        /// Método auxiliar para listar todas as chaves configuradas
        /// </summary>
        /// <returns>Retorna todas as chaves configuradas</returns>
        public static List<string> GetKeys()
        {
            List<string> listKeys;

            using (RegistryKey registry = Registry.LocalMachine.OpenSubKey(@"Software\Único Sistemas\Integrador"))
            {
                // A missing key yields an empty list rather than an error.
                listKeys = (registry != null) ? registry.GetValueNames().ToList() : new List<string>();
                registry?.Close();
            }

            return listKeys;
        }
    }
}
