/*
 * Byte positions of each setting inside OutputBuilder's 17-byte packet, plus device identifiers
 * and other device constants.
 */
namespace AI.Logic.Core
{
    public class Usb
    {
        public const int MaxSpeed = 3;
        public const int MinSpeed = 4;
        /// <summary>
        /// Turn enable sits at 14, apart from angle and sensitivity at 6 and 7.
        /// </summary>
        public const int TurnDataEnable = 14;
        public const int TurnDataAngle = 6;
        public const int TurnDataSensitivity = 7;
        public const int AiMode = 12;

        public const int InputDownloadCompleteFlag = 0xAA;


        /// <summary>
        /// These IDs match the VendorId and ProductId parameters of IUsbProgrammer.Configure.
        /// </summary>
        public const int Vendor_ID = 0x04B4;
        public const int Product_ID = 0xE177;
    }

    public class UsbInput
    {
        /// <summary>
        /// Unsigned offsets, kept separate from the output-packet positions above.
        /// </summary>
        public const uint Switch_Status_Position = 1;
        public const uint ADC_Byte1_Position = 2;
        public const uint ADC_Byte2_Position = 3;
        public const uint ADC_Byte3_Position = 4;
        public const uint ADC_Byte4_Position = 5;

    }
}
