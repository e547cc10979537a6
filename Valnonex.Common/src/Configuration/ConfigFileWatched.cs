/*
 * Serves configuration sections from a single config file outside ASP.NET hosting and reloads the
 * file after it changes on disk. A constructor resolves the file path, fails if the file does not
 * exist, and starts a FileSystemWatcher. The watcher only clears the _isCurrent flag; the next
 * GetSection call reads the file lazily, so a burst of changes costs one reload. Only GetSection
 * is supported: the typed getters and the indexer throw NotSupportedException.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Valnonex.Common.Configuration
{
    /// <summary>
    /// This class loads config files for an assembly and watches any changes
    /// If anything changes in the config during runtime; we will reload the file.
    /// We'll use this class when the App is not hosted by ASP.NET (where we already have it)
    /// </summary>
    public class ConfigFileWatched : IConfigurationProvider
    {
        private readonly string _filePath;
        /// <summary>
        /// False means _config is missing or stale, and GetSection reloads it before reading.
        /// </summary>
        private bool _isCurrent;
        private FileSystemWatcher _configFileWatcher;
        private System.Configuration.Configuration _config;

        /// <summary>
        /// This class loads config files for an assembly and watches any changes
        /// If anything changes in the config during runtime; we will reload the file.
        /// We'll use this class when the App is not hosted by ASP.NET (where we already have it)
        /// </summary>
        /// <param name="assembly">App assembly</param>
        public ConfigFileWatched(Assembly assembly)
        {
            Guard.NullArgument(assembly, "assembly");

            // For an assembly X.dll, the first candidate is X.dll.Config next to it.
            var file = assembly.Location + ".Config";
            if (!File.Exists(file))
            {
                // look in bin, this might be a sitemodule!
                var filename = Path.GetFileName(assembly.Location);
                // Otherwise the same file name is looked up in the bin folder beside the
                // application base directory; the exception names both paths tried.
                file = Path.Combine(ApplicationBinFolder, filename + ".Config");
                if (!File.Exists(file))
                {
                    throw new Exception("The file " + assembly.Location + ".Config was not found. Also tried " + file + ".");
                }
            }
            _filePath = file;
            // Left false so that the first GetSection call loads the file; the constructors never
            // read it.
            _isCurrent = false;
            InitWatcher();
        }


        /// <summary>
        /// This class loads config files for a file and watches any changes
        /// If anything changes in the config during runtime; we will reload the file.
        /// We'll use this class when the App is not hosted by ASP.NET (where we already have it)
        /// </summary>
        /// <param name="filePath">config file path</param>
        public ConfigFileWatched(string filePath)
        {
            Guard.NullArgument(filePath, "filePath");

            if (!File.Exists(filePath))
            {
                throw new Exception("The file " + filePath + " does not exist.");
            }
            _filePath = filePath;
            _isCurrent = false;
            InitWatcher();
        }

        public ConfigurationSection GetSection(string sectionName)
        {
            // Reloads on first use and after every detected write.
            if (!_isCurrent)
            {
                ReadFile();
            }
            // ReadFile has set _config by the time this runs; a section name that the file does
            // not declare gives null.
            return _config?.GetSection(sectionName);
        }


        public bool IsInitialized
        {
            // Always reports initialized, unlike EmptyConfigurationProvider.
            get { return true; }
        }

        public string ApplicationBasePath
        {
            get { return null; }
        }

        public bool GetBoolean(string key, bool defaultVal)
        {
            // Key/value reads are not supported by this provider; only sections are.
            throw new NotSupportedException();
        }

        public int GetInt(string key, int defaultVal)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// We need to read from the configfile, not from ConfigurationManager.AppSetting
        /// </summary>
        public string this[string key]
        {
            get { throw new NotSupportedException(); }
        }

        # region private stuff

        // watch file changes of the config file
        private void InitWatcher()
        {
            var fi = new FileInfo(_filePath);
            // Watches only this file's name within its directory.
            _configFileWatcher = new FileSystemWatcher(fi.DirectoryName, fi.Name);
            _configFileWatcher.Changed += ConfigFileWatcher_Changed;
            // Only last-write changes mark the configuration stale; renames and deletions do not.
            _configFileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            _configFileWatcher.EnableRaisingEvents = true;
        }

        // Set configuration to not current in case the config file has changed
        private void ConfigFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Runs on a watcher thread and only flags the cached configuration, leaving the reload
            // to the next GetSection.
            _isCurrent = false;
        }


        /// <summary>
        /// This should not be necessary, but some apps tend to load config files before bin
        /// </summary>
        private string ApplicationBinFolder
        {
            get
            {
                // Goes one level up from the application base directory; for example, ...\site\
                // becomes ...\ and then ...\bin.
                var appBase = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,@"..\"));
                return Path.Combine(appBase, @"bin");
            }
        }
        // Reload the configuration
        private void ReadFile()
        {
            // Reference the .NET configuration file to be loaded.
            var configFileMap = new ExeConfigurationFileMap();
            configFileMap.ExeConfigFilename = _filePath;

            // Opens the mapped file directly with no user-level merging and replaces the previous
            // configuration object.
            _config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

            // Marked current only after a successful open; if opening throws, the next call tries
            // again.
            _isCurrent = true;
        }
        #endregion

    }
}
