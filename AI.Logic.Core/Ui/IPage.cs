namespace AI.Logic.Core.Ui
{
    /// <summary>
    /// A screen that IMenu.ShowPage can show; every page interface derives from it.
    /// </summary>
    public interface IPage
    {
    }
}
