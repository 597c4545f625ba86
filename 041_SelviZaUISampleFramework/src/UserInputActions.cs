using System;
using System.Windows.Forms;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for GenericUserInputEventTypes.
	/// </summary>
	[Flags]
    public enum UserInputActions
    {
        /// <summary>
        /// Single bits, so values combine with |, e.g. MouseDown|KeyDown = 0x41.
        /// </summary>
        MouseDown = 0x01,
        MouseUp = 0x02,
        MouseClick = 0x04,
        MouseDoubleClick = 0x08,
        MouseMove = 0x10,
        MouseWheel = 0x20,
        KeyDown = 0x40,
        KeyUp = 0x80,
        KeyPress = 0x100,
        /// <summary>
        /// Zero, so a HasFlag test for None always returns true.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Names the editing tools use for the same mouse inputs; the controller hooks them as
        /// the mouse events they stand for.
        /// </summary>
        ModifyDown = MouseDown,
        ModifyUp = MouseUp,
        ModifyWheel = MouseWheel,
        ModifyDoubleClick = MouseDoubleClick
    }
}
