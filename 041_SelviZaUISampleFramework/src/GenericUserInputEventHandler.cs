using System;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Event handler signature for generic user input events.
	/// </summary>
    public delegate void GenericUserInputEventHandler(object sender, UserInputActions action, EventArgs e);
}
