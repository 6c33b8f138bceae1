// Stand-in for the maker's Calsaria.Mts.Devices library: the device library's own settings, in
// an XML file of their own beside the program's configuration. Written from the program's calls.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Calsaria.Support;
using Calsaria.Support.Units;

namespace Calsaria.Mts.Devices
{
    public static class Config
    {
        const string C_GENERAL_SETTINGS = "general_settings";
        const string C_WYBUS = "wybus";
        const string C_MEASURING = "measuring";

        static Configuration objConfig = null;

        static Config()
        {
            Load();
        }

        /// <summary>
        /// The settings file: CommonApplicationData\company\product\config\Devices.xml.
        /// </summary>
        private static string FileName
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +
                    Application.CompanyName + "\\" + Application.ProductName + "\\config\\Devices.xml";
            }
        }

        public static CfgDeviceGeneralSettings GeneralSettings { get; private set; }

        public static CfgWyBus WyBus { get; private set; }

        public static CfgMeasuring Measuring { get; private set; }

        /// <summary>
        /// Reads the settings file again; sections it lacks get their defaults.
        /// </summary>
        public static void Load()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FileName));
            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap() { ExeConfigFilename = FileName };
            objConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            GeneralSettings = GetSection<CfgDeviceGeneralSettings>(C_GENERAL_SETTINGS);
            WyBus = GetSection<CfgWyBus>(C_WYBUS);
            Measuring = GetSection<CfgMeasuring>(C_MEASURING);
        }

        private static T GetSection<T>(string strName) where T : ConfigurationSection, new()
        {
            T objSection = (T)objConfig.GetSection(strName);
            if (objSection == null)
            {
                objSection = new T();
                objConfig.Sections.Add(strName, objSection);
            }
            return objSection;
        }

        public static void Save()
        {
            Save(ConfigurationSaveMode.Modified);
        }

        public static void Save(ConfigurationSaveMode mode)
        {
            objConfig.Save(mode);
        }

        /// <summary>
        /// Reads a list stored as one comma-separated attribute.
        /// </summary>
        internal static List<T> SplitList<T>(object value, Func<string, T> objParse)
        {
            return Convert.ToString(value).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(objParse).ToList();
        }
    }

    public class CfgDeviceGeneralSettings : ConfigurationSection
    {
        [ConfigurationProperty("search_for_laser", DefaultValue = false, IsRequired = false)]
        public bool SearchForLaser
        {
            get { return (bool)this["search_for_laser"]; }
            set { this["search_for_laser"] = value; }
        }

        [ConfigurationProperty("angle_unit", DefaultValue = AngleUnit.Degree, IsRequired = false)]
        public AngleUnit AngleUnit
        {
            get { return (AngleUnit)this["angle_unit"]; }
            set { this["angle_unit"] = value; }
        }
    }

    /// <summary>
    /// The bus settings. The lists are stored as comma-separated attributes.
    /// </summary>
    public class CfgWyBus : ConfigurationSection
    {
        private static readonly ConfigurationPropertyCollection objProperties = new ConfigurationPropertyCollection()
        {
            new ConfigurationProperty("interface_free_devices", typeof(string), ""),
            new ConfigurationProperty("interface_devices", typeof(string), ""),
            new ConfigurationProperty("serial_ports", typeof(string), ""),
            new ConfigurationProperty("cancel_serial_port_search", typeof(bool), false)
        };

        protected override ConfigurationPropertyCollection Properties
        {
            get { return objProperties; }
        }

        public List<enmCalsariaDeviceType> InterfaceFreeDevices
        {
            get { return Config.SplitList(this["interface_free_devices"], s => (enmCalsariaDeviceType)Enum.Parse(typeof(enmCalsariaDeviceType), s)); }
            set { this["interface_free_devices"] = string.Join(",", value); }
        }

        public List<enmCalsariaDeviceType> InterfaceDevices
        {
            get { return Config.SplitList(this["interface_devices"], s => (enmCalsariaDeviceType)Enum.Parse(typeof(enmCalsariaDeviceType), s)); }
            set { this["interface_devices"] = string.Join(",", value); }
        }

        /// <summary>
        /// The URLs of the interfaces that the user chose to search.
        /// </summary>
        public List<string> SerialPorts
        {
            get { return Config.SplitList(this["serial_ports"], s => s); }
            set { this["serial_ports"] = string.Join(",", value); }
        }

        public bool CancelSerialPortSearch
        {
            get { return (bool)this["cancel_serial_port_search"]; }
            set { this["cancel_serial_port_search"] = value; }
        }
    }

    public class CfgMeasuring : ConfigurationSection
    {
        [ConfigurationProperty("automatic_measurement_repetitions", DefaultValue = 1, IsRequired = false)]
        public int AutomaticMeasurementRepetitions
        {
            get { return (int)this["automatic_measurement_repetitions"]; }
            set { this["automatic_measurement_repetitions"] = value; }
        }

        /// <summary>
        /// The least time between two repetitions, in seconds.
        /// </summary>
        [ConfigurationProperty("automatic_measurement_delay_time", DefaultValue = 0.0, IsRequired = false)]
        public double AutomaticMeasurementDelayTime
        {
            get { return (double)this["automatic_measurement_delay_time"]; }
            set { this["automatic_measurement_delay_time"] = value; }
        }

        [ConfigurationProperty("read_values_from_display_device", DefaultValue = false, IsRequired = false)]
        public bool ReadValuesFromDisplayDevice
        {
            get { return (bool)this["read_values_from_display_device"]; }
            set { this["read_values_from_display_device"] = value; }
        }
    }
}
