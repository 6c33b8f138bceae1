// Stand-in for the maker's Calsaria.Mts.Devices library: the states, device types, results and
// event signatures of the device manager. Written from the program's calls.
using System;
using System.Collections.Generic;

namespace Calsaria.Mts.Devices
{
    public enum enmDeviceManagerState
    {
        Unknown,
        Idle,
        SearchingDevices,
        ConnectingDevices,
        DisconnectingDevices,
        Sampling,
        Measuring
    }

    public enum enmMeasurementDeviceType
    {
        Unknown,
        InsertExtension,
        dtSimulation,
        dtCalsariaConfigurationSimulation,
        /// <summary>
        /// A real measuring device on the bus.
        /// </summary>
        dtMeasuringDevice
    }

    /// <summary>
    /// The outcome of reading a device's value.
    /// </summary>
    public enum enmMeasurementFailedAction
    {
        offerRepeat,
        offerRepeatOrSkip,
        offerRepeatOrCancel,
        operationCanceled,
        offerCancel
    }

    public delegate void SearchingDevicesCompletedHandler(object sender, List<CMeasurementDevice> objMeasurementDevices);

    public delegate void SearchingDevicesProgressUpdateHandler(object sender, int intProgress);

    public delegate void DeviceManagerStateChangedHandler(object sender, enmDeviceManagerState state);

    /// <summary>
    /// A device's trigger button (zapper) was pressed.
    /// </summary>
    public class SZapperStateEventArgs : EventArgs
    {
    }
}
