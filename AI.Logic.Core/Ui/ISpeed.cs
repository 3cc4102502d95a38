/*
 * Speed settings page; its speeds and AI flag go into the packet, and ValidInput accepts any
 * speeds while AiEnabled is true.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface ISpeed : IPage
    {
        int MinSpeed { get; set; }
        int MaxSpeed { get; set; }
        bool AiEnabled { get; set; }
        string MinSpeedText { get; }
        string MaxSpeedText { get; }
        event EventHandler<EventArgs> PreviousPress;
        event EventHandler<EventArgs> ContinuePress;
        event EventHandler<EventArgs> ShowInfoModal;
    }
}
