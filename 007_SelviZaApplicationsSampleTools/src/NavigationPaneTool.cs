using System;

#pragma warning disable 1573

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample.Renderables;
using SelviZa.RenderingSample;
#pragma warning restore 1573

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Sample tool that lets users navigate with a blue rectangle.
    /// </summary>
    public class NavigationPaneTool : ITool
    {
        #region private methods

        /// <summary>
        /// Replaces every existing input listener so that only this tool receives the mouse actions
        /// listed here until another tool takes over.
        /// </summary>
        private void StartNavigateMode(IController controller)
        {
            controller.RemoveUserInputListeners();
            controller.AddUserInputListener(MouseHandler, UserInputActions.ModifyDown
                | UserInputActions.ModifyUp | UserInputActions.ModifyWheel | UserInputActions.ModifyDoubleClick);
        }

        /// <summary>
        /// Mouses the handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="action">The action.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void MouseHandler(object sender, UserInputActions action, EventArgs e)
        {
            // The sender is assumed to be a control whose parent is the 3D view; any other sender
            // leads to a null reference.
            MouseEventArgs ms = e as MouseEventArgs;
            Control control = sender as Control;
            IScene3DView View = control.Parent as IScene3DView;
            IScene3DViewModel ViewModel = View.ViewModel as IScene3DViewModel;
            // The tool keeps its state on the view model through this interface, so the state
            // outlives the tool instance between calls.
            INavigationPaneToolState currentItem = ((IViewModel)ViewModel).GetInterface(typeof(INavigationPaneToolState))
                                           as INavigationPaneToolState;

            switch (action)
            {
                case UserInputActions.ModifyDown:
                    {
                        // called when mousebutton is pressed
                        currentItem.LastPoint = new Point2D(ms.X, ms.Y);
                    }
                    break;
                case UserInputActions.ModifyUp:
                    {
                        // called when mousebutton is up
                        ViewModel.UseDynamicRendering = false;
                        ViewModel.Render(false);
                    }
                    break;
                case UserInputActions.ModifyWheel: // called when mousewheel is moved
                case UserInputActions.ModifyDoubleClick: // called when mouse is double click
                // Wheel and double click are subscribed in StartNavigateMode but do nothing here.
                default:
                    break;
            }
        }

        #endregion

        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return StringConstants.NavigationPaneTool;
            }
        }
        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        /// <value>The GUID.</value>
        public string Guid
        {
            get
            {
                return StringConstants.NavigationPaneToolGuid;
            }
        }

        /// <summary>
        /// Initializes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        public void Initialize(BaseUICommand command)
        {
            // do nothing.
        }
        /// <summary>
        /// Executes the specified controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        public bool Execute(IController controller)
        {
            // No null checks are made here, unlike the other tools; a view or view model of
            // another type throws a null reference.
            IScene3DView View = controller.View as IScene3DView;
            IScene3DViewModel ViewModel = View.ViewModel as IScene3DViewModel;

            Rectangle clientRect = ((Control)View).ClientRectangle;
            Point loc = clientRect.Location;
            // The rectangle spans the middle quarter of the client area; for an 800 by 600 view
            // the corners are 300,225 and 500,375.
            Point2D p1 = new Point2D(loc.X + clientRect.Width * 3 / 8, loc.Y + clientRect.Height * 3 / 8);
            Point2D p2 = new Point2D(loc.X + clientRect.Width * 5 / 8, loc.Y + clientRect.Height * 3 / 8);
            Point2D p3 = new Point2D(loc.X + clientRect.Width * 5 / 8, loc.Y + clientRect.Height * 5 / 8);
            Point2D p4 = new Point2D(loc.X + clientRect.Width * 3 / 8, loc.Y + clientRect.Height * 5 / 8);

            List<Point3D> points = new List<Point3D>(4);
            // Corners are turned into world coordinates from the current camera, so the rectangle
            // stays fixed in the scene when the camera moves.
            points.Add(ViewModel.Camera.ScreenToWorldCoordinates(p1));
            points.Add(ViewModel.Camera.ScreenToWorldCoordinates(p2));
            points.Add(ViewModel.Camera.ScreenToWorldCoordinates(p3));
            points.Add(ViewModel.Camera.ScreenToWorldCoordinates(p4));
            // Passing true closes the polyline, so p4 connects back to p1.
            PolylineRenderable coordinateRect = new PolylineRenderable(points, true /* close polyline */);
            coordinateRect.RenderableProperties = new RenderableProperties(RgbaUtilities.Yellow /* essentially the line color*/,
                RgbaUtilities.White, RgbaUtilities.White, RgbaUtilities.White, 1 /* Shininess */,
                0 /* Emission */);

            View.Renderer.AddRenderable(coordinateRect);

            INavigationPaneToolState currentItem = ((IViewModel)ViewModel).GetInterface(typeof(INavigationPaneToolState))
                                           as INavigationPaneToolState;
            // The rectangle is stored in the shared tool state so the mouse handler and other code
            // can reach it.
            currentItem.NavigationRect = coordinateRect;

            // Listeners are switched only after the rectangle and state exist, because the handler
            // reads that state.
            StartNavigateMode(controller);

            return true;
        }
        /// <summary>
        /// Executes for a subset. Not used.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="subset">The subset.</param>
        /// <returns></returns>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }
        /// <summary>
        /// Determines whether the specified view type is supported.
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        /// <returns>
        /// 	<c>true</c> if the specified view type is supported; otherwise, <c>false</c>.
        /// </returns>
        public bool SupportsViewType(System.Type viewType)
        {
            if (viewType == typeof(IScene3DView))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
