/*
 * With AI enabled any speeds pass; otherwise both must lie within 0 to Limits.Speed, and their
 * order is not checked.
 */
namespace AI.Logic.Core.Ui
{
    public static class SpeedExtensions
    {
        public static bool ValidInput(this ISpeed page)
        {
            return page.AiEnabled || (Limits.ValidateSpeed(page.MinSpeed) && Limits.ValidateSpeed(page.MaxSpeed));
        }
    }
}
