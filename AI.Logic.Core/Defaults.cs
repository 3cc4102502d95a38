/*
 * Default settings that OutputBuilder writes into the output packet whenever a request has Default
 * set.
 */
namespace AI.Logic.Core
{
    public class Defaults
    {
        public const int MinSpeed = 0;
        public const int MaxSpeed = 20;
        public const bool TurnEnable = true;
        public const int TurnAngle = 15;
        public const int TurnSensitivity = 40;
        public const bool AiMode = true;
    }
}
