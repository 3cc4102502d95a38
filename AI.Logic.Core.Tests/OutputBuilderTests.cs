/*
 * Checks how OutputBuilder turns a BuilderRequest into the 17-byte report: the default packet,
 * where each value lands by its Usb offset, the scaling of turn sensitivity, and the rejection of
 * out-of-range values. A valid response carries Buffer, while an invalid one carries Message and a
 * null Buffer.
 */
using Xunit;

namespace AI.Logic.Core.Tests
{
    public class OutputBuilderTests
    {
        [Fact]
        public void GenerateDefaultGivesTheWholeDefaultPacket()
        {
            var response = OutputBuilder.GenerateDefault();

            Assert.True(response.Valid);
            Assert.Equal(new byte[]
            {
                0x00, 0x7E, 0x0A, 20, 0, 0x0A, 15, 10, 0x00, 0xFF, 0x0A, 0x05, 1, 0x0A, 1, 0x0A, 0x0D
            }, response.Buffer);
            // With Default set, the request's own speeds are ignored, even when min is above max.
            Assert.Equal(response.Buffer, OutputBuilder.Generate(new BuilderRequest { Default = true, MinSpeed = 50, MaxSpeed = 10 }).Buffer);
        }

        [Fact]
        public void GeneratePutsEachValueAtItsUsbOffset()
        {
            var buffer = OutputBuilder.Generate(new BuilderRequest
            {
                MaxSpeed = 60, MinSpeed = 5, TurnEnable = true, TurnAngle = 20, TurnSensitivity = 400, AiMode = false,
            }).Buffer;

            // 17 bytes matches the size of a CyHidReport's DataBuf.
            Assert.Equal(17, buffer.Length);
            Assert.Equal(60, buffer[Usb.MaxSpeed]);
            Assert.Equal(5, buffer[Usb.MinSpeed]);
            Assert.Equal(1, buffer[Usb.TurnDataEnable]);
            Assert.Equal(20, buffer[Usb.TurnDataAngle]);
            // A sensitivity of 400 ms scales to 400 * 255 / 1000 = 102.
            Assert.Equal(102, buffer[Usb.TurnDataSensitivity]);
            Assert.Equal(0, buffer[Usb.AiMode]);
        }

        [Fact]
        public void TurnDetectionOffSendsThreeZeroBytesWithoutCheckingTheAngle()
        {
            // With turn detection on, angle 99 and sensitivity 5000 would each be rejected; with
            // it off, the response stays valid.
            var response = OutputBuilder.Generate(new BuilderRequest
            {
                MaxSpeed = 60, TurnEnable = false, TurnAngle = 99, TurnSensitivity = 5000, AiMode = true,
            });

            Assert.True(response.Valid);
            Assert.Equal(0, response.Buffer[Usb.TurnDataEnable]);
            Assert.Equal(0, response.Buffer[Usb.TurnDataAngle]);
            Assert.Equal(0, response.Buffer[Usb.TurnDataSensitivity]);
            Assert.Equal(1, response.Buffer[Usb.AiMode]);
        }

        /// <summary>
        /// Sensitivity from 0 to 1000 maps onto 0 to 255: 0 gives 0, 400 gives 102, and 1000 gives
        /// 255.
        /// </summary>
        [Theory]
        [InlineData(0, 0x00)]
        [InlineData(400, 102)]
        [InlineData(1000, 0xFF)]
        public void SensitivityIsScaledToAByte(int sensitivity, byte expected)
        {
            var buffer = OutputBuilder.Generate(new BuilderRequest
            {
                TurnEnable = true, TurnSensitivity = sensitivity,
            }).Buffer;

            Assert.Equal(expected, buffer[Usb.TurnDataSensitivity]);
        }

        /// <summary>
        /// Each row breaks one rule (max 151, min -1, min above max, angle 31 or sensitivity 1001)
        /// and keeps the rest in range, such as max 60, angle 15 and sensitivity 40.
        /// </summary>
        [Theory]
        [InlineData(151, 0, 15, 40, "Invalid MaxSpeed")]
        [InlineData(10, -1, 15, 40, "Invalid MinSpeed")]
        [InlineData(5, 10, 15, 40, "Min speed cannot be more than max speed")]
        [InlineData(60, 5, 31, 40, "Invalid TurnAngle")]
        [InlineData(60, 5, 15, 1001, "Invalid Turn Sensitivity")]
        public void OutOfRangeInputIsRejectedWithItsMessage(int max, int min, int angle, int sensitivity, string message)
        {
            // TurnEnable is set so that the angle and sensitivity checks apply.
            var response = OutputBuilder.Generate(new BuilderRequest
            {
                MaxSpeed = max, MinSpeed = min, TurnEnable = true, TurnAngle = angle, TurnSensitivity = sensitivity,
            });

            Assert.False(response.Valid);
            Assert.Equal(message, response.Message);
            Assert.Null(response.Buffer);
        }
    }
}
