/*
 * Programming page; ShowProgress takes a 0–100 percent, with done set on completion.
 */
using System;

namespace AI.Logic.Core.Ui
{
    public interface IProgram : IPage
    {
        event EventHandler<EventArgs> ContinuePress;
        void ShowProgress(int percent, bool done = false);
    }
}
