// Plain stand-in for the BrightData SDK (an outside consent / monetisation service) that frmSettings
// talks to: no consent choice is ever made, and opting out does nothing.
using System;

namespace BrightData
{
    public class Api
    {
        public bool? ConsentChoice { get; private set; }

        public void OptOut()
        {
        }

        public class ConsentChoiceChangedEventArgs : EventArgs
        {
        }
    }
}
