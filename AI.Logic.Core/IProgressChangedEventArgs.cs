/*
 * Progress data for IUsbProgrammer.ReportProgress; the menu passes its percentage to the program
 * page.
 */
namespace AI.Logic.Core
{
    public interface IProgressChangedEventArgs
    {
        int ProgressPercentage { get; set; }
    }
}
