/*
 * Declares the configuration members of the static ConfigurationManager as an instance interface,
 * so callers can be handed a substitute. Each member keeps the static member's arguments and
 * System.Configuration return types.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace Wrappers.WebContext
{
    /// <summary>
    /// What callers hold in place of the static ConfigurationManager; ConfigurationManagerWrapper
    /// is the real one.
    /// </summary>
    public interface IConfigurationManager
    {
        object GetSection(string sectionName);
        Configuration OpenExeConfiguration(string exePath);
        Configuration OpenExeConfiguration(ConfigurationUserLevel userLevel);
        Configuration OpenMachineConfiguration();
        Configuration OpenMappedExeConfiguration(ExeConfigurationFileMap fileMap, ConfigurationUserLevel userLevel);
        Configuration OpenMappedMachineConfiguration(ConfigurationFileMap fileMap);
        /// <summary>
        /// Makes the named section be read again from disk the next time it is retrieved; the tests
        /// call it before reading AppSettings.
        /// </summary>
        void RefreshSection(string sectionName);
        NameValueCollection AppSettings { get; }
        ConnectionStringSettingsCollection ConnectionStrings { get; }
    }
}
