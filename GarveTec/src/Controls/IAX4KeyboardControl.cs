/*
 * Contract for a control that receives keyboard information as one isAxone4 flag.
 */
using System;

namespace GarveTec.Controls
{
    public interface IAX4KeyboardControl
    {
        void SetKeyboardInformation(Boolean isAxone4);
       
    }
}
