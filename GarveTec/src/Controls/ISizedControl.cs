/*
 * Contract for controls that resize and move themselves, either to a given size or point or by
 * scale factors, and that expose their inner controls and fonts. Compensative variants resize or
 * move along the horizontal axis, the vertical axis or both. IsResized/IsMoved flags with matching
 * setters let callers record whether a control has already been resized or moved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace GarveTec.Controls
{
    /// <summary>
    /// Interface System Field control managment
    /// </summary>
    public interface ISizedControl
    {
        #region method
        /// <summary>
        /// resize the control size
        /// </summary>
        /// <param name="new_size">new size</param>
        void ResizeControl(Size new_size);
        /// <summary>
        /// Scale-factor overload: f_min with separate width and height factors; MoveControl takes
        /// the same three factors, while ResizeFontControl takes f_min alone.
        /// </summary>
        void ResizeControl(float f_min, float f_W, float f_H);
        void FixCompensativeControl();
        void ResizeCompensativeHorizontal();
        void ResizeCompensativeVertical();
        void ResizeCompensativeComplete();
        void MoveControlCompensativeHorizontal();
        void MoveControlCompensativeVertical();
        void MoveControlCompensativeComplete();
        void ResizeFontControl(float f_min);
        
        
        /// <summary>
        /// returns the control font
        /// </summary>
        /// <returns>control font</returns>
        List<Font> GetControlsFont();
        /// <summary>
        /// The flag pairs are only get/set methods; the interface holds no state, so implementers
        /// store the values.
        /// </summary>
        Boolean IsResized();
        void SetResized(Boolean is_resized);
        List<Control> GetControls();
        void MoveControl(Point new_location, float f_min, float f_W, float f_H);
        Boolean IsMoved();
        void SetMoved(Boolean is_moved);
        #endregion
    }
}
