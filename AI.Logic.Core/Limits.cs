/*
 * Upper bounds for user-entered settings and their range checks, used by OutputBuilder and the
 * speed page; each check accepts zero up to the bound, with both ends included.
 */
namespace AI.Logic.Core
{
    public static class Limits
    {
        public const int Speed = 150;
        public const int TurnAngle = 30;
        /// <summary>
        /// Raw sensitivity is checked against this bound, and OutputBuilder then scales it to
        /// 0–255.
        /// </summary>
        public const int TurnSensitivity = 1000;

        public static bool ValidateSpeed(int speed)
        {
            return speed >= 0 && speed <= Speed;
        }

        public static bool ValidateTurnAngle(int angle)
        {
            return angle >= 0 && angle <= TurnAngle;
        }

        public static bool ValidateTurnSensitivity(int sensitivity)
        {
            return sensitivity >= 0 && sensitivity <= TurnSensitivity;
        }
    }
}
