/*
 * Contract for controls given their container form and isAxone4, embedded and full-screen flags,
 * then switched movable or fixed.
 */
using System;
using System.Windows.Forms;

namespace GarveTec.Controls
{
    public interface IAX4MovableControl {
        void SetMovableInformation(Form form_container, Boolean isAxone4, Boolean isEmbedded, Boolean isFullScreen);
        void SetMovableElement(Boolean movable_state);        
    }
}
