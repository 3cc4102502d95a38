/*
 * Display text for each screen, rebuilt on every read by passing a literal through Format.
 * Standardize upper-cases headings and labels and pads them, while ModalText keeps the case and
 * uses wider word gaps for the explanatory lines. Because spacing characters are inserted, the
 * returned strings differ from their literals, so comparing them with plain text does not match.
 */
namespace AI.Logic.Core.Resources
{
    public static class Strings
    {
        /// <summary>
        /// Returned unformatted, unlike every other property here.
        /// </summary>
        public static string Mitador_AI_Url { get { return "http://www.lightbar-vendor.example/"; } }

        #region Navigation
        public static string Previous => "Previous".Standardize();
        public static string Continue => "Continue".Standardize();
        public static string Resume => "Resume".Standardize();
        #endregion

        #region Initial Screen
        /// <summary>
        /// Standardize upper-cases the whole sentence and pads every letter, so long headings grow
        /// considerably in length.
        /// </summary>
        public static string InitialHeader => "The First Intelligent Off-road lighting system of its kind".Standardize();
        public static string RestoreDefaults => "Restore Defaults".Standardize();
        public static string RunSetUp => "Run Set Up".Standardize();
        /// <summary>
        /// Connection prompts use ModalText, so they keep mixed case, unlike the Standardize
        /// labels.
        /// </summary>
        public static string PleaseConnectController => "Please Connect Controller".ModalText();
        public static string ControllerConnected => "Controller Connected".ModalText();
        #endregion

        #region Speed Setup Screen
        public static string SpeedHeader => "Select to use Custom or A.I. mode".Standardize();
        public static string MaxSpeed => "Max Speed".Standardize();
        public static string MinSpeed => "Min Speed".Standardize();
        public static string SpeedAiColon => "A.I. Mode:".Standardize();
        /// <summary>
        /// Each part is padded separately, and the two parts are not joined here.
        /// </summary>
        public static string SpeedAiExplanation_PartOne => "Full AI mode will analyze your driving habits over ten minutes".ModalText();
        public static string SpeedAiExplanation_PartTwo => "and update the min and max thresholds on the fly.".ModalText();
        public static string SpeedCustomColon => "Custom Mode:".Standardize();
        public static string SpeedCustomExplanation_PartOne => "At minimum speeds, the AI bar will operate at its widest focus.".ModalText();
        public static string SpeedCustomExplanation_PartTwo => "At maximum speeds, the AI bar will operate at its narrowest focus.".ModalText();
        #endregion

        #region Turn Screen
        public static string AdjustSpeedSensitivity => "Adjust Speed Sensitivity".Standardize();
        #endregion

        #region Speed & Turn Screen Options
        public static string Custom => "Custom".Standardize();
        public static string AI => "A.I.".Standardize();
        #endregion

        #region Speed Input Error Strings
        /// <summary>
        /// The bound is read from Limits.Speed each time, so the message follows that constant;
        /// digits get half-space padding like letters.
        /// </summary>
        public static string ErrorSpeedsNotNumber => $"Please enter a number from 0 to {Limits.Speed}".Standardize();
        public static string ErrorSpeedsMaxWrong => "Max speed must be greater than min speed".Standardize();
        #endregion

        #region Turn and Sensitivity Strings

        public static string TurnDetection => "Turn Detection".Standardize();
        public static string TurnAngle => "Turn Angle".Standardize();
        public static string TurnSensitivity => "Turn Sensitivity".Standardize();
        public static string Sensitivity => "Sensitivitiy".Standardize();
        public static string TurnAngle_Colon => "Turn Angle:".Standardize();
        public static string TurnAngleExplanation_PartOne => "Enter minimum turn angle that will".ModalText();
        public static string TurnAngleExplanation_PartTwo => "trigger a turn detection.".ModalText();
        public static string TurnSensitivity_Colon => "Turn Sensitivity:".Standardize();
        /// <summary>
        /// Sensitivity is described as time, which matches the TurnSensitivityMilliseconds value
        /// the sensitivity page supplies.
        /// </summary>
        public static string TurnSensitivityExplanation_PartOne => "Enter the amount of time that it".ModalText();
        public static string TurnSensitivityExplanation_PartTwo => "takes to sense a turn.".ModalText();

        /// <summary>
        /// ModalText keeps this text in lower case.
        /// </summary>
        public static string MoreInformation => "more information".ModalText();
        #endregion

        #region Review and Program Screens

        /// <summary>
        /// These labels cover the same settings that ChangeToScreen passes to the review page and
        /// the packet builder.
        /// </summary>
        public static string ReviewAiModeColon => "AI Mode:".Standardize();
        public static string ReviewSpeedMinColon => "Speed Min:".Standardize();
        public static string ReviewSpeedMaxColon => "Speed Max:".Standardize();
        public static string ReviewTurnDetectionColon => "Turn Detection:".Standardize();
        public static string ReviewTurnAngleColon => "Turn Angle:".Standardize();
        public static string ReviewSensitivityColon => "Sensitivity:".Standardize();
        /// <summary>
        /// On the programming screen, progress is driven by ReportProgress and ReportDone through
        /// MenuExtensions.
        /// </summary>
        public static string ProgrammingColon => "Programming:".Standardize();
        public static string ProgrammingDoNotDisconnect => "Do not disconnect".Standardize();
        public static string ProgrammingSuccessful => "Programming Successful".Standardize();
        #endregion

        #region Connect & Disconnect
        /// <summary>
        /// Texts for the screens MenuExtensions switches to on the USB Connected and Disconnected
        /// events.
        /// </summary>
        public static string Controller => "Controller".Standardize();
        public static string Disconnected => "Disconnected".Standardize();
        public static string Connected => "Connected".Standardize();
        public static string ReconnectMessage => "Please reconnect to continue programming.".ModalText();
        public static string ConnectedMessage => "Please continue programming.".ModalText();
        #endregion

    }
}
