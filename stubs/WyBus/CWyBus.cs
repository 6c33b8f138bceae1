// Plain stand-in for the maker's WyBus device bus and its driver library. The devices on the bus
// are read from the text file that the environment variable WYBUS_DEVICES names, one device a
// line: interface URL; port type; serial number; type name; bus address; angle in radians.
// "#" starts a comment. Unset or missing, the bus is empty. The bus holds no licences.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Calsaria.Mts.Devices.Interfaces;

namespace Calsaria.WyBus
{
    /// <summary>
    /// The device bus: its interfaces and the devices on them.
    /// </summary>
    public class CWyBus
    {
        public const string C_DEVICES_VARIABLE = "WYBUS_DEVICES";

        public CWyBus()
        {
            Devices = ReadDevices();
        }

        public Version Version
        {
            get { return typeof(CWyBus).Assembly.GetName().Version; }
        }

        /// <summary>
        /// The devices on the bus, as read when the bus was opened.
        /// </summary>
        public List<CWyBusDevice> Devices { get; private set; }

        /// <summary>
        /// One interface for each distinct URL of the devices.
        /// </summary>
        public List<WyBusInterface> AvailableInterfaces
        {
            get
            {
                return Devices.GroupBy(d => d.URL).Select(g => new WyBusInterface(g.Key, g.First().PortType)).ToList();
            }
        }

        /// <summary>
        /// The licences stored on the bus: the stand-in holds none.
        /// </summary>
        public List<CWyBusLicense> GetLicenses()
        {
            return new List<CWyBusLicense>();
        }

        /// <summary>
        /// Reads the devices file again, so that edited angles are read.
        /// </summary>
        public static List<CWyBusDevice> ReadDevices()
        {
            List<CWyBusDevice> lstDevices = new List<CWyBusDevice>();
            string strFile = Environment.GetEnvironmentVariable(C_DEVICES_VARIABLE);
            if (string.IsNullOrEmpty(strFile) || !File.Exists(strFile)) return lstDevices;

            foreach (string strLine in File.ReadAllLines(strFile))
            {
                string strData = strLine.Split('#')[0].Trim();
                if (strData.Length == 0) continue;
                string[] arrFields = strData.Split(';').Select(f => f.Trim()).ToArray();
                if (arrFields.Length < 6)
                    throw new WyBusException("Invalid device line in " + strFile + ": " + strLine);
                lstDevices.Add(new CWyBusDevice(arrFields[0],
                    (WyBusSerialPortType)Enum.Parse(typeof(WyBusSerialPortType), arrFields[1], true),
                    arrFields[2], arrFields[3], Convert.ToInt32(arrFields[4], CultureInfo.InvariantCulture),
                    Convert.ToDouble(arrFields[5], CultureInfo.InvariantCulture)));
            }
            return lstDevices;
        }
    }

    /// <summary>
    /// Kinds of port an interface of the bus is reached through.
    /// </summary>
    public enum WyBusSerialPortType
    {
        CalsariaCOR_CDC,
        CalsariaCOR_UART,
        CalsariaCOR,
        CalsariaBUS,
        RS232,
        IRDA,
        USB,
        BluetoothSPP,
        PLC_Serial,
        fUSABluetooth,
        CalsariaSTAR,
        PLC,
        KeilUART,
        CalsariaSTAR_UART,
        CalsariaSTAR_CDC
    }

    /// <summary>
    /// An interface (port) of the bus.
    /// </summary>
    public class WyBusInterface
    {
        public WyBusInterface(string strURL, WyBusSerialPortType objPortType)
        {
            URL = strURL;
            PortType = objPortType;
        }

        public string URL { get; private set; }

        public WyBusSerialPortType PortType { get; private set; }

        public string TypeName
        {
            get { return PortType.ToString(); }
        }

        public string Description
        {
            get { return TypeName + " (" + URL + ")"; }
        }

        /// <summary>
        /// A blank placeholder picture.
        /// </summary>
        public Image Icon
        {
            get { return new Bitmap(16, 16); }
        }
    }

    public enum WyBusLicenseState
    {
        Valid,
        Invalid
    }

    /// <summary>
    /// A licence stored on the bus.
    /// </summary>
    public class CWyBusLicense
    {
        public string Application { get; set; }

        public WyBusLicenseState State { get; set; }
    }

    public class WyBusException : Exception
    {
        public WyBusException(string strMessage) : base(strMessage)
        {
        }
    }
}
