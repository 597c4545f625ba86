using System;
using System.Windows.Forms;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for ITool.
	/// </summary>
	/// <version version="1.9.0">Added Guid</version>
	/// <version version="1.1.0">Added Initialize</version>
	/// <version version="1.0.0">First Release</version>
	public interface ITool
	{
		string Name { get; }
        string Guid { get; }
    /// <summary>
    /// Called with a command before Execute.
    /// </summary>
    void Initialize(BaseUICommand command);
		/// <summary>
		/// Execute the tool.
		/// </summary>
		/// <returns>True if execution was successfull otherwise False.</returns>
		bool Execute(IController controller);
		/// <summary>
		/// Execute the tool for a given functionality subset.
		/// </summary>
		/// <returns>True if execution was successfull otherwise false.</returns>
		bool Execute(IController controller, int subset);

        /// <summary>
        /// Check if the the tool supports the type of view.
        /// </summary>
        /// <param name="viewType"></param>
        /// <returns></returns>
        bool SupportsViewType(Type viewType);
	}
}
