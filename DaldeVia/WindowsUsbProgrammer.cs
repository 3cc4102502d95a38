/*
 * Sends a programming buffer to a HID device through CyUSB and reports progress. Configure stores
 * the IDs, and GetDevice looks the device up and raises Connected or Disconnected.
 * CopyDataToUsbBuffer fills the output report, then BeginWrite starts two DispatcherTimers. One
 * timer writes the same report every 100 ms and raises ReportProgress. The other reads input every
 * 10 ms and watches for the completion flag. Either a completion flag or a 51st write calls
 * EndWrite, which raises ReportDone. Attach and removal events from the device list re-run the
 * lookup, and all ticks run on the dispatcher thread.
 */
using AI.Logic.Core;
using CyUSB;
using System;
using System.Windows.Threading;

namespace DaldeVia
{
    public class WindowsUsbProgrammer : IUsbProgrammer
    {
        /// <summary>
        /// A list limited to HID devices; its attach and remove events drive reconnection.
        /// </summary>
        private USBDeviceList usbDevices;
        private CyHidDevice myHidDevice;
        private int ConfiguredProductId;
        private int ConfiguredVendorId;
        /// <summary>
        /// The number of writes in the current run. It is reset by EndWrite and by removal of the
        /// configured device.
        /// </summary>
        private uint sentPacketCount;

        public event EventHandler<System.EventArgs> Connected;

        public event EventHandler<System.EventArgs> Disconnected;

        public event EventHandler<IProgressChangedEventArgs> ReportProgress;

        public event EventHandler<System.EventArgs> ReportDone;

        private DispatcherTimer sendingPacketTimer = new DispatcherTimer();
        private DispatcherTimer inputPollTimer = new DispatcherTimer();

        public WindowsUsbProgrammer()
        {
            usbDevices = new USBDeviceList(CyConst.DEVICES_HID);
            usbDevices.DeviceAttached += usbDevices_DeviceAttached;
            usbDevices.DeviceRemoved += usbDevices_DeviceRemoved;

            sendingPacketTimer.Tick += sendPacketTimer_Tick;
            // Both timers are left stopped after setup, so nothing is sent or read until
            // BeginWrite or a device attach.
            sendingPacketTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 100);
            sendingPacketTimer.Stop();

            inputPollTimer.Tick += inputPollTimer_Tick;
            inputPollTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 10);
            inputPollTimer.Stop();

            ActivelyProgramming = false;
        }

        /// <summary>
        /// Only the two IDs are stored here.
        /// </summary>
        public void Configure(int VendorId, int ProductId, int EndpointRead = 1, int EndpointWrite = 2)
        {
            ConfiguredVendorId = VendorId;
            ConfiguredProductId = ProductId;
        }
        public void TryConnect()
        {
            GetDevice();
        }

        public bool UsbAttached { get { return myHidDevice != null; } }

        public bool ActivelyProgramming { get; private set; }

        /// <summary>
        /// Copies bytes 0 to 16 of response.Buffer, so the buffer needs at least 17 bytes. An
        /// invalid response or a missing device returns false and leaves the output report
        /// untouched.
        /// </summary>
        public bool CopyDataToUsbBuffer(BuilderResponse response)
        {
            if (response.Valid && UsbAttached)
            {
                for (int i = 0; i < 17; i++)
                {
                    myHidDevice.Outputs.DataBuf[i] = response.Buffer[i];
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public void BeginWrite()
        {
            if (UsbAttached)
            {
                // Byte 1 is the one the input poll compares with the completion flag, so it is
                // zeroed before the timers start.
                myHidDevice.Inputs.DataBuf[1] = 0;
                ActivelyProgramming = true;
                sendingPacketTimer.Start();
                inputPollTimer.Start();
            }
        }

        /// <summary>
        /// Any HID attach starts the 10 ms input poll, not only the configured device; BeginWrite
        /// starts it too.
        /// </summary>
        public void usbDevices_DeviceAttached(object sender, System.EventArgs e)
        {
            if (myHidDevice == null)
            {
                GetDevice();
            }
            inputPollTimer.Start();
        }

        public void usbDevices_DeviceRemoved(object sender, EventArgs e)
        {
            // Only the configured device clears the handle and ends a running write. The lookup
            // that follows raises Disconnected if it is gone.
            if (e is USBEventArgs args)
            {
                if (args.ProductID == ConfiguredProductId && args.VendorID == ConfiguredVendorId)
                {
                    myHidDevice = null;
                    ActivelyProgramming = false;
                    sendingPacketTimer.Stop();
                    sentPacketCount = 0;
                    GetDevice();
                }

            }
        }

        /// <summary>
        /// The device list indexer looks the device up by vendor and product. The as cast yields
        /// null when no match is found or the match is not a HID device, and null is reported as
        /// Disconnected.
        /// </summary>
        public void GetDevice()
        {
            if (ConfiguredVendorId == 0 || ConfiguredProductId == 0)
            {
                throw new Exception("Please Configure the vendor and product ids before running");
            }

            myHidDevice = usbDevices[ConfiguredVendorId, ConfiguredProductId] as CyHidDevice;

            if (UsbAttached)
            {
                Connected.Invoke(this, System.EventArgs.Empty);
            }
            else
            {
                Disconnected.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stops while reading. It restarts only if byte 1 is not 0xAA, and on 0xAA it ends the
        /// write as the 51st write does.
        /// </summary>
        private void inputPollTimer_Tick(object sender, EventArgs e)
        {
            // With no device, a tick does nothing and the timer keeps running.
            if (UsbAttached)
            {
                inputPollTimer.Stop();
                myHidDevice.ReadInput();

                if (myHidDevice.Inputs.DataBuf[1] != Usb.InputDownloadCompleteFlag)
                {
                    inputPollTimer.Start();

                }
                else
                {
                    inputPollTimer.Stop();
                    EndWrite();
                }

            }
        }

        /// <summary>
        /// Progress is sentPacketCount times 2: 50 writes report 100, and the 51st reports 102 just
        /// before EndWrite. The timer is restarted before the count check, so EndWrite is what
        /// stops it.
        /// </summary>
        private void sendPacketTimer_Tick(object sender, EventArgs e)
        {
            if (UsbAttached)
            {
                sendingPacketTimer.Stop();

                myHidDevice.WriteOutput();
                sentPacketCount++;
                ReportProgress.Invoke(this, new WindowsProgressChangedEventArgs((int)sentPacketCount * 2));
                sendingPacketTimer.Start();

                if (sentPacketCount > 50)
                {
                    EndWrite();
                }
            }
        }

        /// <summary>
        /// Ends a write, whether the device acknowledged it or the 51st write went out.
        /// </summary>
        private void EndWrite()
        {
            ActivelyProgramming = false;
            ReportDone.Invoke(this, System.EventArgs.Empty);
            sentPacketCount = 0;
            sendingPacketTimer.Stop();
        }
    }

    /// <summary>
    /// Carries the percentage computed in sendPacketTimer_Tick.
    /// </summary>
    public class WindowsProgressChangedEventArgs : IProgressChangedEventArgs
    {

        public int ProgressPercentage { get; set; }
        public WindowsProgressChangedEventArgs(int progressPercent)
        {
            ProgressPercentage = progressPercent;
        }
    }
}
