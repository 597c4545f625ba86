using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;
using SelviZa.Exceptions;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// An interactive tool to draw a fence around points: each left click adds a corner, the
    /// fence follows the mouse like a rubber band, and a right click ends it.
    /// </summary>
    public class FencePointsTool : ITool
    {
        /// <summary>
        /// Replaces the fence shown in the scene by one through the given corners, seen from the
        /// eye of the current camera; no corners remove it.
        /// </summary>
        private static void ShowFence(IScene3DView view, Camera camera, IList<Point2D> corners)
        {
            foreach (IRenderable renderable in new List<IRenderable>(view.Renderer.Renderables))
            {
                if (renderable is FenceRenderable)
                {
                    view.Renderer.RemoveRenderable(renderable.RenderableId);
                }
            }

            if (corners.Count > 0)
            {
                List<Point3D> fencePoints = new List<Point3D>(corners.Count);
                foreach (Point2D corner in corners)
                {
                    fencePoints.Add(camera.ScreenToWorldCoordinates(corner));
                }
                FenceRenderable fence = new FenceRenderable(camera.EyePoint, fencePoints);
                // Yellow lines from the eye to the corners, a white outline.
                fence.RenderableProperties = new RenderableProperties(RgbaUtilities.Yellow, RgbaUtilities.White,
                    RgbaUtilities.White, RgbaUtilities.White, 1, 0);
                view.Renderer.AddRenderable(fence);
            }

            view.Draw();
        }

        /// <summary>
        /// Mouse handler that draws the fence.
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="action">user input action</param>
        /// <param name="e">further event args</param>
        public void MouseHandler(object sender, UserInputActions action, EventArgs e)
        {
            MouseEventArgs mouseArgs = e as MouseEventArgs;
            IScene3DView view = ((Control)sender).Parent as IScene3DView;
            if (view == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
            }

            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            IFenceToolState fenceState = viewModel.GetInterface(typeof(IFenceToolState)) as IFenceToolState;
            List<Point2D> corners = new List<Point2D>(fenceState.FencePoints);
            Point2D mousePoint = new Point2D(mouseArgs.X, mouseArgs.Y);

            switch (action)
            {
                case UserInputActions.MouseDown:
                    if (mouseArgs.Button == MouseButtons.Right)
                    {
                        // The fence is done: it is shown without the rubber band corner.
                        view.Controller.RemoveUserInputListener(new GenericUserInputEventHandler(this.MouseHandler),
                            UserInputActions.MouseDown | UserInputActions.MouseMove);
                        view.SetCursorOnAction(ViewManipulationMode.None);
                    }
                    else
                    {
                        fenceState.FencePoints.Add(mousePoint);
                        corners.Add(mousePoint);
                    }
                    break;
                case UserInputActions.MouseMove:
                    // Before the first corner there is no fence to stretch.
                    if (corners.Count == 0)
                    {
                        return;
                    }
                    corners.Add(mousePoint);
                    break;
            }

            ShowFence(view, viewModel.Camera, corners);
        }

        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.FencePointsTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.FencePointsToolGuid; }
        }

        public void Initialize(BaseUICommand command)
        {
            // Not needed
        }

        /// <summary>
        /// This overload does nothing and reports success whatever the subset.
        /// </summary>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }

        /// <summary>
        /// Removes the previous fence and starts a new one: from now on the mouse draws it.
        /// </summary>
        public bool Execute(IController controller)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DView view = controller.View as IScene3DView;
            if (view == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
            }

            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            if (viewModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            IFenceToolState fenceState = viewModel.GetInterface(typeof(IFenceToolState)) as IFenceToolState;
            fenceState.Clear();
            ShowFence(view, viewModel.Camera, fenceState.FencePoints);

            // removes all old mouse handlers of the other tools
            controller.RemoveUserInputListeners();
            controller.AddUserInputListener(new GenericUserInputEventHandler(this.MouseHandler),
                UserInputActions.MouseDown | UserInputActions.MouseMove);
            view.SetCursorOnAction(ViewManipulationMode.EditFence);

            return true;
        }

        public bool SupportsViewType(Type viewType)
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
