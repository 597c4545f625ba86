// Stand-in for OpenTK.GLControl (the WinForms control of OpenTK 1.x, not served with OpenTK 2.0.0):
// a UserControl whose window info comes from Mono's X11 handle (or the Win32 handle). The handle is
// created when WindowInfo is first read, and the OpenGL entry points are loaded once, on a context
// the control makes for its window.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    /// <summary>
    /// A control that OpenGL contexts can draw into.
    /// </summary>
    public class GLControl : UserControl
    {
        static GLControl()
        {
            // The native backend (GLX on X11, WGL on Windows) draws into the control's own window.
            Toolkit.Init(new ToolkitOptions { Backend = PlatformBackend.PreferNative });
        }

        private static bool _EntryPointsLoaded;
        private IWindowInfo _WindowInfo;
        private IGraphicsContext _Context;

        /// <summary>
        /// Gets the window information of this control; creates the window handle on first use.
        /// </summary>
        public IWindowInfo WindowInfo
        {
            get
            {
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }
                return _WindowInfo;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            _WindowInfo = CreateWindowInfo();
            // The GL functions are loaded once per process, from a context made current on this
            // window; without this every GL call goes to an unloaded entry point.
            _Context = new GraphicsContext(GraphicsMode.Default, _WindowInfo);
            _Context.MakeCurrent(_WindowInfo);
            if (!_EntryPointsLoaded)
            {
                ((IGraphicsContextInternal)_Context).LoadAll();
                _EntryPointsLoaded = true;
            }
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_Context != null)
            {
                _Context.Dispose();
                _Context = null;
            }
            base.OnHandleDestroyed(e);
        }

        private IWindowInfo CreateWindowInfo()
        {
            if (Configuration.RunningOnWindows)
            {
                return Utilities.CreateWindowsWindowInfo(Handle);
            }

            // Mono's WinForms keeps its X11 connection in static fields of XplatUIX11.
            Type xplatui = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms", true);
            const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            IntPtr display = (IntPtr)xplatui.GetField("DisplayHandle", flags).GetValue(null);
            IntPtr rootWindow = (IntPtr)xplatui.GetField("RootWindow", flags).GetValue(null);
            int screen = (int)xplatui.GetField("ScreenNo", flags).GetValue(null);
            return Utilities.CreateX11WindowInfo(display, screen, Handle, rootWindow, IntPtr.Zero);
        }
    }
}
