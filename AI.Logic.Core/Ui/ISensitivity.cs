/*
 * Turn settings page; the menu copies the enable flag, angle and millisecond sensitivity into the
 * packet, which accepts angle 0–30 and sensitivity 0–1000.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface ISensitivity : IPage
    {
        bool TurnEnabled { get; set; }
        int TurnAngle { get; set; }
        int TurnSensitivityMilliseconds { get; set; }
        string TurnAngleString { get; }
        string TurnSensitivityString { get; }
        event EventHandler<EventArgs> PreviousPress;
        event EventHandler<EventArgs> ContinuePress;
        event EventHandler<EventArgs> ShowInfoModal;
    }
}
