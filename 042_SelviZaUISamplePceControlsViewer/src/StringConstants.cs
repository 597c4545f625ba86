/*
 * Gathers the key names used in tool and toolbar definitions into read-only static properties, so
 * code looks them up through one shared spelling instead of repeating literals. Every getter
 * returns a fixed literal, and nearly all of them return their own property name. SystemString and
 * Scene3DView_DrawDirect are the only exceptions, so code using those two must rely on the
 * returned text rather than on the property name.
 */
using System;
using System.Drawing;
using SelviZa.Exceptions;
using SelviZa.UISample.Framework;
using SelviZa.UISample.Framework.Interfaces;

namespace SelviZa.UISample.PceControls.Viewer
{
    /// <summary>String constants used in tool and toolbar definitions</summary>
    internal static class StringConstants
    {
        #region Constants

        /// <summary />
        public static string Image
        {
            get { return "Image"; }
        }

        /// <summary />
        public static string TooltipText
        {
            get { return "TooltipText"; }
        }

        /// <summary />
        public static string ToolName
        {
            get { return "ToolName"; }
        }

        /// <summary />
        public static string ToolType 
        {
            // ToolType and Assembly are separate keys; a reader using only one of them gets only
            // that value.
            get { return "ToolType"; }
        }

        /// <summary />
        public static string Assembly 
        {
            get { return "Assembly"; }
        }

        /// <summary />
        public static string Tools
        {
            // Tools and Tool differ only by a final s, as do Commands and Command, so picking the
            // wrong one still compiles but reads a different key.
            get { return "Tools"; }
        }

        /// <summary />
        public static string Property 
        {
            get { return "Property"; }
        }

        /// <summary />
        public static string Value 
        {
            get { return "Value"; }
        }

        /// <summary />
        public static string SystemString 
        {
            // The value equals typeof(string).FullName, so a type name read from a definition can
            // be compared with it as text.
            get { return "System.String"; }
        }

        /// <summary />
        public static string UICommand
        {
            get { return "UICommand"; }
        }

        /// <summary />
        public static string Toolbars
        {
            get { return "Toolbars"; }
        }

        /// <summary />
        public static string Menus
        {
            get { return "Menus"; }
        }

        /// <summary />
        public static string FileName
        {
            get { return "FileName"; }
        }

        /// <summary />
        public static string ToolButton
        {
            get { return "ToolButton"; }
        }

        /// <summary />
        public static string ComboButton
        {
            get { return "ComboButton"; }
        }

        /// <summary />
        public static string Commands
        {
            get { return "Commands"; }
        }

        /// <summary />
        public static string Command
        {
            get { return "Command"; }
        }

        /// <summary />
        public static string Tool
        {
            get { return "Tool"; }
        }

        /// <summary />
        public static string Scene3DView_DrawDirect 
        {
            // The returned text starts with "S3DView", not the property's "Scene3DView", so any
            // stored key must use that short form.
            get { return "S3DView_DrawDirect"; }
        }

        #endregion
    }
}
