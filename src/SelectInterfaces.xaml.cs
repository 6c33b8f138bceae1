/*
 * Wizard page that lists bus interfaces for the user to pick, pre-selecting those whose URL
 * appears in the saved serial-port list and ordering them by port type. The constructor loads the
 * device configuration, wraps each interface with its saved-selection flag, sorts, binds and
 * selects; Next writes the chosen URLs back as the new serial-port list and saves before moving
 * on. The current choice is read from the list control's selection, not from the wrappers'
 * Selected flags, which are set only at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Calsaria.WyBus;
using Calsaria.Mts;
using Calsaria.Mts.Devices;

namespace Ixsato
{
    /// <summary>
    /// Interaktionslogik für SelectInterfaces.xaml
    /// </summary>
    public partial class SelectInterfaces : ViewBase
    {
        /// <summary>
        /// Wrapper list bound to the list control; its order after sorting is the display order.
        /// </summary>
        List<lstInterface> _interfaces = new List<lstInterface>();
        
        public SelectInterfaces(List<WyBusInterface> lstWyBusInterfaces)
        {
            InitializeComponent();
            // Next and Cancel on, Back off; ViewBase ignores this until setWizard has run.
            SetButtonsEnable(true, false, true);

            Calsaria.Mts.Devices.Config.Load();
            List<string> lstPorts = Calsaria.Mts.Devices.Config.WyBus.SerialPorts;
            // A missing list is treated as empty, so no interface is pre-selected.
            if (lstPorts == null) lstPorts = new List<string>();
            
            foreach (WyBusInterface wyItf in lstWyBusInterfaces)
                _interfaces.Add(new lstInterface(wyItf, lstPorts.Contains(wyItf.URL)));

            // Sorts by ascending priority; List.Sort is not stable, so interfaces of equal port
            // type may appear in any relative order.
            _interfaces.Sort(
                delegate(lstInterface itf1, lstInterface itf2)
                {
                    int prio1 = getInterfaceSortPriority(itf1);
                    int prio2 = getInterfaceSortPriority(itf2);
                    if (prio1 > prio2)
                        return 1;
                    else if (prio1 < prio2)
                        return -1;
                    else
                        return 0;
                });
            lstInterfaces.ItemsSource = _interfaces;
            // Selection is added after ItemsSource is set, since SelectedItems may only hold items
            // from the bound source.
            foreach (lstInterface itf in _interfaces)
            {
                if (itf.Selected)
                    lstInterfaces.SelectedItems.Add(itf);
            }
        }

        /// <summary>
        /// Maps a port type to its position in the list below, lower meaning earlier; e.g.
        /// CalsariaCOR_CDC gives 0, RS232 gives 4, PLC gives 12, and a type not listed gives 255,
        /// placing it last.
        /// </summary>
        private static int getInterfaceSortPriority(lstInterface itf)
        {
            List<WyBusSerialPortType> lstPriorities = new List<WyBusSerialPortType>()
            {
                WyBusSerialPortType.CalsariaCOR_CDC, 
                WyBusSerialPortType.CalsariaCOR_UART,
                WyBusSerialPortType.CalsariaCOR,
                WyBusSerialPortType.CalsariaBUS,
                WyBusSerialPortType.RS232,
                WyBusSerialPortType.IRDA,
                WyBusSerialPortType.USB, 
                WyBusSerialPortType.BluetoothSPP,
                WyBusSerialPortType.PLC_Serial,
                WyBusSerialPortType.fUSABluetooth,
                WyBusSerialPortType.CalsariaSTAR,
                WyBusSerialPortType.CalsariaSTAR,
                WyBusSerialPortType.PLC, 
                WyBusSerialPortType.KeilUART,
                WyBusSerialPortType.CalsariaSTAR_UART,
                WyBusSerialPortType.CalsariaSTAR_CDC
            };

            int idx = lstPriorities.IndexOf(itf.Interface.PortType);
            if (idx < 0) return 255; else return idx;
        }

        public List<WyBusInterface> SelectedInterfaces
        {
            get
            {
                // Reads the list control's current selection; the result is empty when nothing is
                // selected.
                return lstInterfaces.SelectedItems.Cast<lstInterface>().Select(d => d.Interface).ToList();
            }
        }

        public override void Next()
        {
            // The saved serial-port list is replaced entirely by the selected URLs, and with
            // nothing selected an empty list is saved; the save happens before the base class
            // moves the wizard on.
            List<string> lstSerialPorts = lstInterfaces.SelectedItems.Cast<lstInterface>().Select(itf => itf.Interface.URL).ToList();
            Calsaria.Mts.Devices.Config.WyBus.SerialPorts = lstSerialPorts;
            Calsaria.Mts.Devices.Config.Save();
            base.Next();
        }

    }
}
