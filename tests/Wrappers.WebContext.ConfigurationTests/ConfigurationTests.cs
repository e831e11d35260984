/*
 * Checks ConfigurationManagerWrapper against the test assembly's own .config file and against the
 * machine configuration. App settings and connection strings are read directly, and the same file
 * is opened by path, by user level and through a file map. The file must hold greeting=hello and a
 * connection string named main.
 */
using System.Configuration;
using System.IO;
using Xunit;

namespace Wrappers.WebContext.ConfigurationTests
{
    public class ConfigurationTests
    {
        readonly IConfigurationManager configuration = new ConfigurationManagerWrapper();
        /// <summary>
        /// The test assembly's file path; the configuration file sits at this path plus .config,
        /// which OpenExeConfiguration and the mapped file map both reach.
        /// </summary>
        readonly string assemblyPath = typeof(ConfigurationTests).Assembly.Location;

        [Fact]
        public void Reads_the_running_programs_settings()
        {
            // Rereads appSettings from disk, so the values come from the file and not from a copy
            // read earlier.
            configuration.RefreshSection("appSettings");

            Assert.Equal("hello", configuration.AppSettings["greeting"]);
            Assert.Equal("Data Source=main.db", configuration.ConnectionStrings["main"].ConnectionString);
            var section = (ConnectionStringsSection)configuration.GetSection("connectionStrings");
            Assert.Equal("Data Source=main.db", section.ConnectionStrings["main"].ConnectionString);
        }

        [Fact]
        public void Opens_configuration_files()
        {
            var byPath = configuration.OpenExeConfiguration(assemblyPath);
            var byLevel = configuration.OpenExeConfiguration(ConfigurationUserLevel.None);
            var mapped = configuration.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = assemblyPath + ".config" }, ConfigurationUserLevel.None);
            var machine = configuration.OpenMachineConfiguration();
            // Maps the machine file's own path, so opening it must give back that same file path.
            var mappedMachine = configuration.OpenMappedMachineConfiguration(new ConfigurationFileMap(machine.FilePath));

            Assert.Equal("hello", byPath.AppSettings.Settings["greeting"].Value);
            Assert.Equal("hello", byLevel.AppSettings.Settings["greeting"].Value);
            Assert.Equal("hello", mapped.AppSettings.Settings["greeting"].Value);
            Assert.Equal("machine.config", Path.GetFileName(machine.FilePath));
            Assert.Equal(machine.FilePath, mappedMachine.FilePath);
        }
    }
}
