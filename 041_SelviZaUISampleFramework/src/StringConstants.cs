/*
 * Holds the fixed element names that configuration XML is matched against; ViewConfigurationHelper
 * compares node names to these with ordinal, case-sensitive equality, so an element spelled with
 * different case is not recognised.
 */
using System;


namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// Summary description for StringConstants.
    /// </summary>
    /// <version version="1.0.0">First Release</version>
    internal static class StringConstants
    {
        /// <summary>
        /// Model, Controller, ViewModel and ChildViews name the children of the view
        /// configuration's second document-level node; each one is dispatched to its own create
        /// step.
        /// </summary>
        public static string Model { get { return "Model"; } }
        public static string View { get { return "View"; } }
        public static string Controller { get { return "Controller"; } }
        public static string ViewModel { get { return "ViewModel"; } }
        public static string ChildViews { get { return "ChildViews"; } }
        /// <summary>
        /// Interface and ConfigFile name the children of each part node: the Interface text selects
        /// a factory service, and the ConfigFile text is appended to the base path to locate that
        /// part's XML.
        /// </summary>
        public static string Interface { get { return "Interface"; } }
        public static string ConfigFile { get { return "ConfigFile"; } }
        public static string Image { get { return "Image"; } }
        public static string TooltipText { get { return "TooltipText"; } }
        public static string ToolName { get { return "ToolName"; } }
        public static string ToolType { get { return "ToolType"; } }
        public static string Assembly { get { return "Assembly"; } }
        public static string Tools { get { return "Tools"; } }
        public static string Property { get { return "Property"; } }
        public static string Value { get { return "Value"; } }
        /// <summary>
        /// Holds a full type name, the one typeof(string).FullName gives, rather than an element
        /// name.
        /// </summary>
        public static string SystemString { get { return "System.String"; } }
        public static string UICommand { get { return "UICommand"; } }
        public static string Toolbars { get { return "Toolbars"; } }
        public static string Menus { get { return "Menus"; } }
        public static string Menu { get { return "Menu"; } }
        public static string FileName { get { return "FileName"; } }
        public static string ToolButton { get { return "ToolButton"; } }
        public static string ComboButton { get { return "ComboButton"; } }
        public static string Commands { get { return "Commands"; } }
        public static string Command { get { return "Command"; } }
        public static string Tool { get { return "Tool"; } }
        public static string ResourceAssembly { get { return "ResourceAssembly"; } }
        public static string ResourceNameSpace { get { return "ResourceNameSpace"; } }
        public static string Caption { get { return "Caption"; } }
        public static string Item { get { return "Item"; } }
    }
}
