// Plain stand-in for a device's connection on the WyBus: the device is a line of the bus
// stand-in's devices file (see CWyBus), and its angle is read from that file.
using System.Linq;
using Calsaria.WyBus;

namespace Calsaria.Mts.Devices.Interfaces
{
    /// <summary>
    /// A device on the bus and its connection.
    /// </summary>
    public class CWyBusDevice
    {
        public CWyBusDevice(string strURL, WyBusSerialPortType objPortType, string strSerialNumber, string strTypeName, int intAddress, double dblAngle)
        {
            URL = strURL;
            PortType = objPortType;
            SerialNumber = strSerialNumber;
            TypeName = strTypeName;
            Address = intAddress;
            Angle = dblAngle;
        }

        public string URL { get; private set; }

        public WyBusSerialPortType PortType { get; private set; }

        public string SerialNumber { get; private set; }

        public string TypeName { get; private set; }

        public int Address { get; private set; }

        /// <summary>
        /// The angle in radians, as last read.
        /// </summary>
        public double Angle { get; private set; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        /// <summary>
        /// Reads the angle from the devices file again.
        /// </summary>
        /// <returns>false when the device is no longer on the bus.</returns>
        public bool ReadAngle()
        {
            CWyBusDevice objDevice = CWyBus.ReadDevices().FirstOrDefault(d => d.SerialNumber == SerialNumber && d.URL == URL);
            if (objDevice == null) return false;
            Angle = objDevice.Angle;
            return true;
        }
    }
}
