/*
 * Contract for the USB device link: the menu copies a built packet into the buffer with
 * CopyDataToUsbBuffer, starts sending it with BeginWrite, and follows connection, progress and
 * completion through the events.
 */
using System;

namespace AI.Logic.Core
{
    public interface IUsbProgrammer
    {
        void Configure(int VendorId, int ProductId, int EndpointRead = 1, int EndpointWrite = 2);
        bool CopyDataToUsbBuffer(BuilderResponse response);

        bool UsbAttached { get; }
        bool ActivelyProgramming { get; }
        void BeginWrite();
        void TryConnect();

        event EventHandler<EventArgs> Connected;
        event EventHandler<EventArgs> Disconnected;
        event EventHandler<IProgressChangedEventArgs> ReportProgress;
        event EventHandler<EventArgs> ReportDone;
    }
}
