/*
 * Finds and opens the application's XML configuration under the shared application-data folder, in
 * a file named after the running assembly version. On the first start of a new version, it carries
 * the settings forward from the newest earlier versioned file, or else from the unversioned file.
 * The static constructor does this once and makes sure the general_settings section exists. When
 * the file cannot be opened, it falls back to the backup copy and then to an empty file.
 * GeneralSettings exposes that section for reading and writing. Save writes the changes and then
 * copies the written file over the backup, so the backup holds the last file that saved without an
 * exception.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Reflection;
using System.ComponentModel;
using Calsaria.Mts;
using Calsaria.Support.Licence;

namespace Ixsato
{
    /// <summary>
    /// All members are static and the static constructor runs before the first of them is used; if
    /// its last recovery attempt throws, the type fails to initialize.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Name of the section and of the XML element it is stored under in the file.
        /// </summary>
        const string C_GENERAL_SETTINGS = "general_settings";

        /// <summary>
        /// The opened configuration, shared by the constructor and Save; Save writes through this
        /// object.
        /// </summary>
        static Configuration objConfig = null;
        static CfgGeneralSettings objGeneralSettings = null;

        public static CfgGeneralSettings GeneralSettings
        {
            get { return objGeneralSettings; }
            // Assigning here swaps only this reference; objConfig keeps the section it was given,
            // and that is what Save writes.
            set { objGeneralSettings = value; }
        }

        /// <summary>
        /// The file to copy settings from; the constructor replaces it with the newest versioned
        /// file when one exists.
        /// </summary>
        static string strConfigFileOld = null;
        /// <summary>
        /// The file for the running version; it is the only file opened and saved.
        /// </summary>
        static string strConfigFileNew = null;
        static string strBackupConfigFile = null;

        static Config()
        {
            // Gives CommonApplicationData\Company\Product\config\; the folder is created first so
            // that the copy and Save can write into it.
            string strConfigDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\";
            strConfigDirectory += System.Windows.Forms.Application.CompanyName + "\\";
            strConfigDirectory += System.Windows.Forms.Application.ProductName + "\\config\\";

            if (System.IO.Directory.Exists(strConfigDirectory) == false)
            {
                System.IO.Directory.CreateDirectory(strConfigDirectory);
            }

            strConfigFileOld = strConfigDirectory + "Ixsato.xml";
            strConfigFileNew = strConfigDirectory + "calsariaINSERT_V" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ".xml";
            strBackupConfigFile = strConfigDirectory + "calsariaINSERT_V" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ".backup.xml";
            
            // The result can be the running version itself; the old and new paths then match and
            // the copy below is skipped because the new file exists.
            string strVersion = GetMostRecentVersion(strConfigDirectory);

            // GetMostRecentVersion answers "0.0.0.0" when no versioned file exists; the old
            // unversioned file is then the one to copy.
            if (strVersion != "0.0.0.0")
            {
                strConfigFileOld = strConfigDirectory + "calsariaINSERT_V" + strVersion + ".xml";
            }

            // Copy old config file into the new config path, if it exists and the new file does not exist
            try
            {
                // The copy runs only when no file exists yet for this version, so saved settings
                // are never overwritten.
                if (System.IO.File.Exists(strConfigFileOld) && !System.IO.File.Exists(strConfigFileNew))
                {
                    System.IO.File.Copy(strConfigFileOld, strConfigFileNew);
                }
            }
            catch (System.IO.IOException ex)
            {
                ErrorEventArguments evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(null, evt);
            }

            // The map points the configuration system at strConfigFileNew instead of the program's
            // own .config file; a missing file opens as an empty configuration, which the
            // fallbacks below depend on.
            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
            configFileMap.ExeConfigFilename = strConfigFileNew;

            try
            {
                objConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            }
            catch (Exception ex)
            {
                ErrorEventArguments evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(null, evt);
                // The first open failed, for example on unreadable XML, so the file is discarded
                // and replaced from the backup when there is one.
                System.IO.File.Delete(strConfigFileNew);
                
                // Copy backup Config File if existing.
                try
                {
                    if (System.IO.File.Exists(strBackupConfigFile))
                    {
                        System.IO.File.Copy(strBackupConfigFile, strConfigFileNew, true);
                    }
                }
                catch (System.IO.IOException ex2)
                {
                    evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex2);
                    CTrace.TraceException(null, evt);
                }

                try
                {
                    // Second attempt, now with the backup's content, or with no file at all if
                    // there was no backup.
                    objConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                }
                catch (Exception ex3)
                {
                    evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex3);
                    CTrace.TraceException(null, evt);
                    System.IO.File.Delete(strConfigFileNew);
                    // Delete backup config file, too (because this caused the problem) 
                    System.IO.File.Delete(strBackupConfigFile);
                    // Third attempt without any file, so all settings fall back to their defaults;
                    // it is not caught, so a failure here escapes the static constructor.
                    objConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                }
                
            }

            // get pointer of config settings  of THIS module
            try
            {
                // GetSection returns null when the file has no general_settings element, as with a
                // fresh empty file; the section is then added and saved at once so later runs find
                // it.
                objGeneralSettings = (CfgGeneralSettings)objConfig.GetSection(C_GENERAL_SETTINGS);
                if (objGeneralSettings == null)
                {
                    objGeneralSettings = new CfgGeneralSettings();
                    objConfig.Sections.Add(C_GENERAL_SETTINGS, objGeneralSettings);
                    objConfig.Save(ConfigurationSaveMode.Modified);
                }
            }
            catch (Exception ex)
            {
                ErrorEventArguments evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(null, evt);
                // Reading the section failed, for example on a value that does not convert to its
                // property type; the file is discarded and reopened empty without trying the
                // backup, so every setting resets to its default.
                System.IO.File.Delete(strConfigFileNew);
                objConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                objGeneralSettings = (CfgGeneralSettings)objConfig.GetSection(C_GENERAL_SETTINGS);
                if (objGeneralSettings == null)
                {
                    objGeneralSettings = new CfgGeneralSettings();
                    objConfig.Sections.Add(C_GENERAL_SETTINGS, objGeneralSettings);
                    objConfig.Save(ConfigurationSaveMode.Modified);
                }
            }
        }
        
        public static string GetMostRecentVersion(string strConfigDirectory)
        {
            string strLatestVersion = "0.0.0.0";
            System.Collections.Generic.List<string> lstTemp = new System.Collections.Generic.List<string>();
            try
            {
                System.Collections.Generic.List<string> lstConfig = new System.Collections.Generic.List<string>();

                if (System.Windows.Forms.Application.ProductVersion.StartsWith("70"))
                {
                    lstConfig = System.IO.Directory.GetFiles(strConfigDirectory).Where(p => p.Contains("calsariaINSERT_V70") && !p.ToLower().Contains(".backup")).ToList<string>();
                }
                else
                {
                    lstConfig = System.IO.Directory.GetFiles(strConfigDirectory).Where(p => p.Contains("calsariaINSERT_V2") && !p.ToLower().Contains(".backup")).ToList<string>();
                }

                //fill list lstTemp only with version numbers of existing config files
                for (int i = 0; i < lstConfig.Count; i++)
                {
                    string strTemp = lstConfig[i].Split('\\').Last();
                    strTemp = strTemp.Split('_').Last();
                    strTemp = strTemp.Replace("V", "").Replace(".xml", "");
                    lstTemp.Add(strTemp);
                }
                //find the highest version in lstTemp
                for (int i = 0; i < lstTemp.Count; i++)
                {
                    string[] arrTemp = lstTemp[i].Split('.');
                    string[] arrVersion = strLatestVersion.Split('.');

                    for (int j = 0; j < Math.Min(arrTemp.Length, arrVersion.Length); j++)
                    {
                        // A non-numeric part, as in a copy "calsariaINSERT_V2.1.0.0 - Copy.xml",
                        // throws FormatException; the handler below ends the search with the
                        // version found so far.
                        if (Convert.ToInt32(arrTemp[j]) > Convert.ToInt32(arrVersion[j]))
                        {
                            strLatestVersion = lstTemp[i];
                            break;
                        }
                        else if (Convert.ToInt32(arrTemp[j]) != Convert.ToInt32(arrVersion[j]))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an I/O error from GetFiles, returns the best version
                // found up to that point.
                ErrorEventArguments evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(null, evt);
            }

            return strLatestVersion;
        }

        /// <summary>
        /// Writes the changes to the versioned file and then refreshes the backup; if Save throws,
        /// the exception propagates and the backup keeps its previous content.
        /// </summary>
        public static void Save()
        {
            objConfig.Save(ConfigurationSaveMode.Modified);
            
            //make backup config file, when xml Config file saved without expections (is readable)
            try
            {
                // Overwrites the previous backup, so only the last saved state is kept.
                System.IO.File.Copy(strConfigFileNew, strBackupConfigFile, true);
            }
            catch (System.IO.IOException ex)
            {
                ErrorEventArguments evt = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(null, evt);
            }
        }
    }

    /// <summary>
    /// Each property reads and writes one XML attribute of the general_settings element; when the
    /// attribute is absent, DefaultValue applies, and string defaults such as "True" are converted
    /// to the property's type.
    /// </summary>
    public class CfgGeneralSettings : ConfigurationSection
    {
        public CfgGeneralSettings() : base()
		{}
                
        [ConfigurationProperty("search_devices_on_startup", DefaultValue = "True", IsRequired = false)]
        public bool SearchDevicesOnStartup
        {
            get { return (bool)this["search_devices_on_startup"]; }
            set { this["search_devices_on_startup"] = value; }
        }

        /// <summary>
        /// The attribute holds one string, which StringListTypeConverter turns into the
        /// List&lt;string&gt; the getter casts to; the default joins its entries with "&lt;;&gt;".
        /// </summary>
        [ConfigurationProperty("possible_termination_commands", DefaultValue = "{TAB}<;>{ENTER}<;>;<;>{LEFT}<;>{RIGHT}<;>{UP}<;>{DOWN}<;>{HOME}<;>{DOWN}{LEFT}", IsRequired = false)]
        [TypeConverter(typeof(StringListTypeConverter))]
        public System.Collections.Generic.List<string> PossibleTerminationCommands
        {
            get { return (System.Collections.Generic.List<string>)this["possible_termination_commands"]; }
            set { this["possible_termination_commands"] = value; }
        }
                
        [ConfigurationProperty("protection_type", DefaultValue = ProtectionType.other, IsRequired = false)]
        public ProtectionType ProtectionType
        {
            get { return (ProtectionType)this["protection_type"]; }
            set { this["protection_type"] = value; }
        }

        /// <summary>
        /// The attribute name must keep this spelling both here and in the indexer below; a
        /// different name would no longer read the value stored in existing files.
        /// </summary>
        [ConfigurationProperty("use_oprating_system_language", DefaultValue = true, IsRequired = false)]
        public bool UseOperatingSystemLanguage
        {
            get { return (bool)this["use_oprating_system_language"]; }
            set { this["use_oprating_system_language"] = value; }
        }
        
        [ConfigurationProperty("language", DefaultValue = "en", IsRequired = false)]
        
        public string Language
        {
            get { return Convert.ToString(this["language"]); }
            set { this["language"] = value; }
        }
                
        [ConfigurationProperty("default_termination_command", DefaultValue = "{TAB}", IsRequired = false)]
        public string DefaultTerminationCommand
        {
            get { return Convert.ToString(this["default_termination_command"]); }
            set { this["default_termination_command"] = value; }
        }

        [ConfigurationProperty("show_you_can_start_with_measurement_message", DefaultValue = "true", IsRequired = false)]
        public bool ShowYouCanStartWithMeasurementMessage
        {
            // Unlike SearchDevicesOnStartup, this getter goes through Convert.ToBoolean instead of
            // a direct cast.
            get { return Convert.ToBoolean(this["show_you_can_start_with_measurement_message"]); }
            set { this["show_you_can_start_with_measurement_message"] = value; }
        }

        [ConfigurationProperty("default_output_application", DefaultValue = "EXCEL", IsRequired = false)]
        public string DefaultOutputApplication
        {
            get { return Convert.ToString(this["default_output_application"]); }
            set { this["default_output_application"] = value; }
        }
                
        /// <summary>
        /// A '|'-separated string of format numbers, read as text; the default lists 0 to 15.
        /// </summary>
        [ConfigurationProperty("selectable_display_unit_formats", DefaultValue = "0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15", IsRequired = false)]
        public string SelectableDisplayUnitFormats
        {
            get { return Convert.ToString(this["selectable_display_unit_formats"]); }
            set { this["selectable_display_unit_formats"] = value; }
        }

        /// <summary>
        /// Stored and returned as a string; its default "15" is one of the entries in the default
        /// selectable list.
        /// </summary>
        [ConfigurationProperty("display_unit_format", DefaultValue = "15", IsRequired = false)]
        public string DisplayUnitFormat
        {
            get { return Convert.ToString(this["display_unit_format"]); }
            set { this["display_unit_format"] = value; }
        }
    }
}
