namespace AI.Logic.Core.Ui
{
    /// <summary>
    /// Shown when the controller is unplugged away from the first screen.
    /// </summary>
    public interface IDisconnect : IPage
    {
    }
}
