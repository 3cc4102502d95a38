// Stand-in for the vendor's CyUSB library, which no package registry serves. It holds only the
// members that DaldeVia.WindowsUsbProgrammer calls. The device is not rebuilt: the list stands for
// one controller plugged in (vendor 0x04B4, product 0xE177), whose reports go nowhere and which
// never reports back, and it raises no attach or remove events. On a machine with the controller
// and its driver, the real CyUSB library replaces this project.
using System;
using System.Collections.Generic;

namespace CyUSB
{
    public static class CyConst
    {
        /// <summary>
        /// Device class mask that asks USBDeviceList for HID devices.
        /// </summary>
        public const byte DEVICES_HID = 0x04;
    }

    public class USBEventArgs : EventArgs
    {
        public int VendorID;
        public int ProductID;
    }

    /// <summary>
    /// One HID report; DataBuf holds the 17-byte report, the report id first.
    /// </summary>
    public class CyHidReport
    {
        public byte[] DataBuf = new byte[17];
    }

    public class CyHidDevice
    {
        internal readonly int VendorID;
        internal readonly int ProductID;

        public CyHidReport Inputs = new CyHidReport();
        public CyHidReport Outputs = new CyHidReport();

        internal CyHidDevice(int vendorId, int productId)
        {
            VendorID = vendorId;
            ProductID = productId;
        }

        /// <summary>
        /// The stand-in device sends nothing back, so Inputs keep what they hold.
        /// </summary>
        public bool ReadInput()
        {
            return true;
        }

        /// <summary>
        /// The stand-in device takes the report in Outputs and does nothing with it.
        /// </summary>
        public bool WriteOutput()
        {
            return true;
        }
    }

    public class USBDeviceList
    {
        private readonly List<CyHidDevice> devices = new List<CyHidDevice>();

#pragma warning disable CS0067 // No device is ever plugged in or out of the stand-in.
        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;
#pragma warning restore CS0067

        public USBDeviceList(byte deviceMask)
        {
            if ((deviceMask & CyConst.DEVICES_HID) != 0)
            {
                devices.Add(new CyHidDevice(0x04B4, 0xE177));
            }
        }

        /// <summary>
        /// The device with these ids, else null.
        /// </summary>
        public CyHidDevice this[int vendorId, int productId]
        {
            get { return devices.Find(device => device.VendorID == vendorId && device.ProductID == productId); }
        }
    }
}
