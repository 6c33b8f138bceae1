// Stand-in for the maker's Calsaria.Mts.Devices library: a measuring device of the program's
// lists. Its value comes from the WyBus stand-in (see CWyBus).
using System.Drawing;
using Calsaria.Mts.Database;
using Calsaria.Mts.Devices.Interfaces;

namespace Calsaria.Mts.Devices
{
    public class CMeasurementDevice : CDatabase
    {
        private static readonly Image objBlankImage = new Bitmap(24, 24);

        public string SerialNumber { get; set; }

        /// <summary>
        /// The serial number with the axis of a device that measures more than one; the stand-in's
        /// devices have one axis.
        /// </summary>
        public string SerialNumberWithAxis
        {
            get { return SerialNumber; }
        }

        public string DeviceTypeName { get; set; }

        public string URL { get; set; }

        public int WyBusAddress { get; set; }

        public string Name
        {
            get { return DeviceTypeName + " " + SerialNumber; }
        }

        public enmMeasurementDeviceType MeasurementDeviceType { get; set; } = enmMeasurementDeviceType.dtMeasuringDevice;

        /// <summary>
        /// The state as text: the active or not-active text of the language of the last search.
        /// </summary>
        public string DeviceStates { get; set; }

        public string DeleteText { get; set; }

        public string SelectText { get; set; }

        public bool IsSelectable { get; set; } = true;

        /// <summary>
        /// A blank placeholder picture.
        /// </summary>
        public Image DeviceImage
        {
            get { return objBlankImage; }
        }

        /// <summary>
        /// The device whose display shows this device's value; the stand-in has none.
        /// </summary>
        public CMeasurementDevice ParentDevice { get; set; }

        /// <summary>
        /// The device's connection on the bus, set when the device was found there.
        /// </summary>
        public CWyBusDevice WyBusDeviceObj { get; set; }

        /// <summary>
        /// The angle in radians, as read by WaitUntilValueIsStable.
        /// </summary>
        public double StableAngle { get; set; }

        /// <summary>
        /// Reads the device's angle into StableAngle.
        /// </summary>
        /// <returns>offerRepeat when the value was read; operationCanceled when sampling was
        /// stopped or cancelled; offerCancel when the device no longer answers.</returns>
        public enmMeasurementFailedAction WaitUntilValueIsStable()
        {
            CTrace.TraceStartMethod(SerialNumber);
            try
            {
                if (WyBusDeviceObj == null || !WyBusDeviceObj.IsConnected) return enmMeasurementFailedAction.operationCanceled;
                if (!WyBusDeviceObj.ReadAngle()) return enmMeasurementFailedAction.offerCancel;
                StableAngle = WyBusDeviceObj.Angle;
                return enmMeasurementFailedAction.offerRepeat;
            }
            finally
            {
                CTrace.TraceEndMethod();
            }
        }
    }
}
