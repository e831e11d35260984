/*
 * Implements IConfigurationManager by forwarding every member to the static
 * System.Configuration.ConfigurationManager, so callers can depend on the interface and swap in
 * another implementation. The wrapper holds no state, and each call goes straight to the static
 * class.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace Wrappers.WebContext
{
    public class ConfigurationManagerWrapper : IConfigurationManager
    {
        public object GetSection(string sectionName)
        => ConfigurationManager.GetSection(sectionName);
        public Configuration OpenExeConfiguration(string exePath)
        => ConfigurationManager.OpenExeConfiguration(exePath);
        public Configuration OpenExeConfiguration(ConfigurationUserLevel userLevel)
        => ConfigurationManager.OpenExeConfiguration(userLevel);
        public Configuration OpenMachineConfiguration()
        => ConfigurationManager.OpenMachineConfiguration();
        public Configuration OpenMappedExeConfiguration(ExeConfigurationFileMap fileMap, ConfigurationUserLevel userLevel)
        => ConfigurationManager.OpenMappedExeConfiguration(fileMap, userLevel);
        public Configuration OpenMappedMachineConfiguration(ConfigurationFileMap fileMap)
        => ConfigurationManager.OpenMappedMachineConfiguration(fileMap);
        /// <summary>
        /// Makes the next read of the named section load it again from the configuration file
        /// instead of returning the cached copy.
        /// </summary>
        public void RefreshSection(string sectionName)
        => ConfigurationManager.RefreshSection(sectionName);
        public NameValueCollection AppSettings => ConfigurationManager.AppSettings;
        public ConnectionStringSettingsCollection ConnectionStrings => ConfigurationManager.ConnectionStrings;
    }
}
