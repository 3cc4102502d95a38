/*
 * Shell that holds every page. MenuExtensions reads these properties to map Screen values to pages
 * and to wire their events, and it records the visible screen in CurrentPage.
 * ActivateSidebarButton is called only for menu screens.
 */
namespace AI.Logic.Core.Ui
{
    public interface IMenu : IPage
    {
        void ShowPage(IPage screen);
        void ActivateSidebarButton(Screen screen);
        void FocusProgrammingRectangle();

        Screen CurrentPage { get; set; }
        IInitialization initializationPage { get; set; }
        ISensitivity sensitivityPage { get; set; }
        ISpeed speedPage { get; set; }
        IReview reviewPage { get; set; }
        IModal turnModalPage { get; set; }
        IModal speedModalPage { get; set; }
        IProgram programPage { get; set; }
        IDisconnect disconnectPage { get; set; }
        IConnect connectPage { get; set; }
        IUsbProgrammer usbProgrammer { get; set; }
    }
}
