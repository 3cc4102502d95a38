/*
 * PageMap links each value to an IMenu page, with Turn mapped to sensitivityPage.
 */
namespace AI.Logic.Core.Ui
{
    public enum Screen
    {
        Initialization,
        Turn,
        Speed,
        Review,
        Program,
        Disconnect,
        Connect,
        InfoTurn,
        InfoSpeed,
    }
}
