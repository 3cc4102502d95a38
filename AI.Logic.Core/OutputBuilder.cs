/*
 * Turns a settings request into the 17-byte packet sent over USB. Generate first checks min speed
 * against max speed, then writes fixed bytes plus the setting slots named in Usb. Each slot comes
 * from a helper that returns either the Defaults value or the validated request value. A
 * validation failure throws inside a helper; Generate catches it and returns Valid false with the
 * exception message and no buffer.
 */
using System;
using System.Collections.Generic;

namespace AI.Logic.Core
{
    /// <summary>
    /// When Default is true every other field is ignored. MaxSpeed starts at 1 and MinSpeed at 0,
    /// so an untouched request passes the min-versus-max check.
    /// </summary>
    public class BuilderRequest
    {
        public bool Default;
        public int MaxSpeed = 1;
        public int MinSpeed;
        public bool TurnEnable;
        public int TurnAngle;
        public int TurnSensitivity;
        public bool AiMode;
    }

    /// <summary>
    /// Buffer is set only when Valid is true, and Message only when it is false.
    /// </summary>
    public class BuilderResponse
    {
        public bool Valid;
        public string Message;
        public byte[] Buffer;
    }

    public static class OutputBuilder
    {
        private enum TurnData
        {
            Enable, Angle, Sensitivity
        }

        public static BuilderResponse GenerateDefault()
        {
            return Generate(new BuilderRequest() { Default = true });
        }
        public static BuilderResponse Generate(BuilderRequest request)
        {
            try
            {
                // Skipped when Default is set, since the request's own speeds are then ignored.
                MinMaxSpeedConstraint(request);
                // Fixed bytes use literal indices, so a Usb offset that collides with one of them
                // is overwritten or overwrites it, depending on which write comes later.
                byte[] output = new byte[17];
                output[0] = 0x00;
                output[1] = 0x7E;
                output[2] = 0x0A;
                output[Usb.MaxSpeed] = GetMaxSpeed(request);
                output[Usb.MinSpeed] = GetMinSpeed(request);
                output[5] = 0x0A;
                // Each of these three calls builds and validates a fresh dictionary; the
                // turn-enable byte lands at index 14, apart from angle and sensitivity.
                output[Usb.TurnDataEnable] = GetTurnData(request)[TurnData.Enable];
                output[Usb.TurnDataAngle] = GetTurnData(request)[TurnData.Angle];
                output[Usb.TurnDataSensitivity] = GetTurnData(request)[TurnData.Sensitivity];
                output[8] = 0x00;
                output[9] = 0xFF;
                output[10] = 0x0A;
                output[11] = 0x05;
                output[Usb.AiMode] = GetAiMode(request);
                output[13] = 0x0A;
                output[15] = 0x0A;
                output[16] = 0x0D;
                return new BuilderResponse { Valid = true, Buffer = output };
            }
            catch (Exception exception)
            {
                // For example, MaxSpeed 200 gives Valid false with Message "Invalid MaxSpeed".
                return new BuilderResponse { Valid = false, Message = exception.Message };
            }
        }

        private static byte GetAiMode(BuilderRequest request)
        {
            if (request.Default) return Convert.ToByte(Defaults.AiMode);
            return Convert.ToByte(request.AiMode);
        }

        private static Dictionary<TurnData, byte> GetTurnData(BuilderRequest request)
        {
            if (request.Default)
            {
                return new Dictionary<TurnData, byte>()
                {
                    { TurnData.Enable, Convert.ToByte(Defaults.TurnEnable) },
                    { TurnData.Angle, Convert.ToByte(Defaults.TurnAngle) },
                    { TurnData.Sensitivity, SensitivityToPercentageByte(Defaults.TurnSensitivity, Limits.TurnSensitivity) },
                };
            }
            // With turning disabled, all three bytes are zero and angle and sensitivity are not
            // range-checked.
            if (!request.TurnEnable)
            {
                return new Dictionary<TurnData, byte>()
                {
                    { TurnData.Enable, 0x00 },
                    { TurnData.Angle, 0x00 },
                    { TurnData.Sensitivity, 0x00 },
                };
            }

            if (!Limits.ValidateTurnAngle(request.TurnAngle)) throw new Exception("Invalid TurnAngle");
            if (!Limits.ValidateTurnSensitivity(request.TurnSensitivity)) throw new Exception("Invalid Turn Sensitivity");
            return new Dictionary<TurnData, byte>()
            {
                { TurnData.Enable, Convert.ToByte(request.TurnEnable )},
                { TurnData.Angle, Convert.ToByte(request.TurnAngle) },
                { TurnData.Sensitivity, SensitivityToPercentageByte(request.TurnSensitivity, Limits.TurnSensitivity ) },
            };
        }

        /// <summary>
        /// Scales 0..max to 0..255, mapping the endpoints directly. For example, 40 of 1000 gives
        /// 10.2, which rounds to 10; 500 gives 127.5, which Math.Round's default to-even rounding
        /// makes 128.
        /// </summary>
        private static byte SensitivityToPercentageByte(int sensitivity, int maxSensitivity)
        {
            if (sensitivity == 0) return 0x00;
            if (sensitivity == maxSensitivity) return 0xFF;

            return (byte)(Math.Round(((double)sensitivity / maxSensitivity) * 0xFF));
        }

        /// <summary>
        /// The range check runs after MinMaxSpeedConstraint, so MinSpeed -5 with MaxSpeed 10 passes
        /// the ordering check and then fails here.
        /// </summary>
        private static byte GetMinSpeed(BuilderRequest request)
        {
            if (request.Default) return Convert.ToByte(Defaults.MinSpeed);
            if (!Limits.ValidateSpeed(request.MinSpeed)) throw new Exception("Invalid MinSpeed");
            return Convert.ToByte(request.MinSpeed);
        }

        /// <summary>
        /// Runs before GetMinSpeed, so when both speeds are out of range the message is "Invalid
        /// MaxSpeed".
        /// </summary>
        private static byte GetMaxSpeed(BuilderRequest request)
        {
            if (request.Default) return Convert.ToByte(Defaults.MaxSpeed);
            if (!Limits.ValidateSpeed(request.MaxSpeed)) throw new Exception("Invalid MaxSpeed");
            return Convert.ToByte(request.MaxSpeed);
        }

        /// <summary>
        /// Only order is checked here, and equal speeds pass.
        /// </summary>
        private static void MinMaxSpeedConstraint(BuilderRequest request)
        {
            if (request.Default) return;
            if (request.MinSpeed > request.MaxSpeed) throw new Exception("Min speed cannot be more than max speed");
        }
    }
}
