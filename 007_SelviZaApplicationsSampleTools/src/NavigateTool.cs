/*
 * Turns mouse input on a 3D scene view into camera navigation, and jumps the camera to standard
 * views. Execute stores the chosen navigation subset. View subsets move the camera at once; every
 * other subset registers MouseHandler as the controller's only input listener. MouseHandler keeps
 * per-view state in the view model's INavigateToolState: a press picks a ManipulationMode, stores
 * LastPoint and starts the throttle timer; each throttled move applies one camera step and renders
 * at dynamic quality; the release renders with dynamic rendering off and stops the timer. The two
 * button flags are static, so every instance and every view shares them.
 */
using System;
using System.Windows.Forms;
using SelviZa.ApiFramework;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.Applications.SampleTools
{
    public class NavigateTool : ITool
    {
        /// <summary>
        /// Set on MouseDown. Both flags are cleared together on any MouseUp and in
        /// StartNavigateMode. When both are true, a second button went down while the first was
        /// held, which selects zooming in the neutral subset.
        /// </summary>
        static bool _LeftButtonDown = false;
        static bool _RightButtonDown = false;

        #region Constructor
        public NavigateTool() { }
        #endregion
        #region ITool Members

        public string Name
        {
            get { return StringConstants.NavigateTool; }
        }

        public string Guid
        {
            get { return StringConstants.NavigateToolGuid; }
        }

        public void Initialize(BaseUICommand command)
        {
            // Not needed
        }

        /// <summary>
        /// Expects sender to be a control whose Parent is the IScene3DView, and e to be a
        /// MouseEventArgs. Otherwise an 'as' cast yields null and the next member access throws
        /// NullReferenceException. Calls must come in the order press, moves, release, because the
        /// press sets the ManipulationMode, LastPoint and timer that later actions read.
        /// </summary>
        public void MouseHandler(object sender, UserInputActions action, EventArgs e)
        {
            MouseEventArgs e1 = e as MouseEventArgs;
            Control ctrl = sender as Control;
            IScene3DView view = ctrl.Parent as IScene3DView;
            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            INavigateToolState state = viewModel.GetInterface(typeof(INavigateToolState)) as INavigateToolState;

            switch (action)
            {
                case UserInputActions.MouseDown:
                    if (e1.Button == MouseButtons.Left) 
                    {
                        _LeftButtonDown = true;
                    }
                    else if (e1.Button == MouseButtons.Right)
                    {
                        _RightButtonDown = true;
                    }
                   
                    // A fixed-function subset sets the mode here. Only when this yields None do
                    // the buttons and modifier keys below choose it.
                    state.ManipulationMode = NeutralNavigateMode(state.ActivatedToolSubset);
                    // Only for the neutral tool subset
                    if (state.ManipulationMode == ViewManipulationMode.None)
                    {
                        if (e1.Button == MouseButtons.Left || e1.Button == MouseButtons.Right)
                        {
                            // Example: left is pressed (left flag set, RotateTarget), then right
                            // is pressed while left is held. That second MouseDown sees both flags
                            // and switches to ZoomTarget, or to ZoomEye if Shift is held.
                            if (_LeftButtonDown && _RightButtonDown)
                            {
                                // Zooming because left and right button
                                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    state.ManipulationMode = ViewManipulationMode.ZoomEye;
                                }
                                else
                                {
                                    state.ManipulationMode = ViewManipulationMode.ZoomTarget;
                                }
                            }
                            else if (_LeftButtonDown)
                            {
                                // Modifiers are read once, at press time, from
                                // Control.ModifierKeys, so pressing Shift or Ctrl mid-drag does
                                // not change the mode. Shift takes precedence when both are held.
                                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    state.ManipulationMode = ViewManipulationMode.RotateEye;
                                }
                                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control) 
                                {
                                    state.ManipulationMode = ViewManipulationMode.Viewpoint;

                                }
                                else
                                {
                                    state.ManipulationMode = ViewManipulationMode.RotateTarget;
                                }
                            }
                            else if (_RightButtonDown)
                            {
                                state.ManipulationMode = ViewManipulationMode.PanTarget;
                            }
                        } // MOUSEBUTTON_DOWN, left or right button
                        else if (e1.Button == MouseButtons.Middle)
                        {
                            // The middle button acts on its own and does not look at the static
                            // flags: Shift gives zoom, Ctrl gives pan, and no modifier gives
                            // rotation.
                            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                            {
                                state.ManipulationMode = ViewManipulationMode.ZoomTarget;
                            }
                            else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                state.ManipulationMode = ViewManipulationMode.PanTarget;
                            }
                            else
                            {
                                state.ManipulationMode = ViewManipulationMode.RotateTarget;
                            }
                        } // MOUSEBUTTON_DOWN middle button
                    } // neutral tool navigation action 
                    // Stored on every press, so the first move measures its delta from the press
                    // position.
                    state.LastPoint = new Vector2D(e1.X, e1.Y);
                    state.ThrottleNavigationTimer.Start();
                    view.SetCursorOnAction(state.ManipulationMode);

                    break;
                case UserInputActions.MouseUp:
                    // Any release clears both flags, so letting go of one of two held buttons ends
                    // the two-button state.
                    _LeftButtonDown = false;
                    _RightButtonDown = false;
                    // Return to neutral when tool is only this
                    if (state.ActivatedToolSubset == NavigationFunctionalitySubset.Neutral &&
                        state.ManipulationMode == ViewManipulationMode.None)
                    {
                        // Neutral with no mode means no drag was active, so no final render is
                        // issued.
                        break;
                    }
                    if (state.ManipulationMode == ViewManipulationMode.Viewpoint)
                    {
                        // Set eye
                        Vector2D picking = new Vector2D(e1.X, e1.Y);
                        // Picks at the release position, not the press position. Moves are ignored
                        // in this mode, so only the release point counts.
                        viewModel.Camera.PickViewpoint(picking);
                        viewModel.UseDynamicRendering = false;
                        viewModel.Render(true);
                    }
                    else
                    {
                        // Dynamic rendering is switched off before the final render, so the frame
                        // after a drag is not drawn under the dynamic quality settings used while
                        // moving.
                        viewModel.UseDynamicRendering = false;
                        viewModel.Render(false);
                    }

                    if (state.ActivatedToolSubset == NavigationFunctionalitySubset.Neutral)
                    {
                        // Only the neutral subset returns to None. A fixed subset keeps its mode,
                        // which the next MouseDown sets again from the subset anyway.
                        state.ManipulationMode = ViewManipulationMode.None;
                    }
                    view.SetCursorOnAction(state.ManipulationMode);
                    state.ThrottleNavigationTimer.Stop();
                    state.ThrottleNavigationTimer.Reset();

                    break;
                case UserInputActions.MouseMove:
                    if (state.ManipulationMode == ViewManipulationMode.Viewpoint)
                        return;
                    // This is throttling the navigation tool
                    if (state.ThrottleNavigationTimer.ElapsedMilliseconds < state.NavigationMilliseconds)
                    {
                        return;
                    }
                    else
                    {
                        // The timer restarts only after the interval has passed, so moves closer
                        // together than NavigationMilliseconds are dropped. Example: with
                        // DesiredFrameRate 25, Execute sets 500 / 25 = 20 ms, so at most one
                        // camera step runs every 20 ms.
                        state.ThrottleNavigationTimer.Stop();
                        state.ThrottleNavigationTimer.Reset();
                        state.ThrottleNavigationTimer.Start();
                    }

                    Vector2D currentPoint = new Vector2D(e1.X, e1.Y);
                    Vector2D difference = currentPoint - state.LastPoint;
                    
                    // Mouse coordinates are whole pixels, so the length is either 0 or at least 1.
                    // The check below therefore drops only moves that end on the same pixel as
                    // LastPoint.
                    double distance = difference.Length;
                    
                    // cursor moved lesser than 1 px => dischard invalid action
                    if (distance < 1) 
                    {
                        break;
                    }

                    // Each mode passes the camera the previous and current screen points, so each
                    // step is relative to the last processed move, not to the press. Before
                    // rendering, any render still running is cancelled so the new frame replaces
                    // it. In mode None no camera call runs, and only LastPoint advances.
                    if (state.ManipulationMode == ViewManipulationMode.RotateTarget)
                    {
                        viewModel.Camera.RotateAroundTarget(state.LastPoint, currentPoint, Vector3D.ZAxis, true);
                        viewModel.UseDynamicRendering = true; // Renders according to custom dynamic quality settings
                        view.CancelRender();
                        viewModel.Render(true);
                    }
                    else if (state.ManipulationMode == ViewManipulationMode.RotateEye)
                    {
                        // Rotates around eye
                        viewModel.Camera.RotateAroundEye(state.LastPoint, currentPoint, Vector3D.ZAxis, true);
                        viewModel.UseDynamicRendering = true; // Renders according to custom dynamic quality settings
                        view.CancelRender();
                        viewModel.Render(true);
                    }
                    else if (state.ManipulationMode == ViewManipulationMode.ZoomTarget)
                    {
                        viewModel.Camera.ScaleAtTarget(state.LastPoint, currentPoint);
                        viewModel.UseDynamicRendering = true; // Renders according to custom dynamic quality settings
                        view.CancelRender();
                        viewModel.Render(true);
                    }
                    else if (state.ManipulationMode == ViewManipulationMode.ZoomEye)
                    {
                        viewModel.Camera.ScaleAtEye(state.LastPoint, currentPoint);
                        viewModel.UseDynamicRendering = true; // Renders according to custom dynamic quality settings
                        view.CancelRender();
                        viewModel.Render(true);
                    }
                    else if (state.ManipulationMode == ViewManipulationMode.PanTarget)
                    {
                        viewModel.Camera.PanView(state.LastPoint, currentPoint);
                        viewModel.UseDynamicRendering = true; // Renders according to custom dynamic quality settings
                        view.CancelRender();
                        viewModel.Render(true);
                    }
                    state.LastPoint = currentPoint;
                    break;

                case UserInputActions.MouseWheel:
                    MouseEventArgs mea = (MouseEventArgs)e;
                    // Example: one notch forward (Delta 120) gives 0.2 and scale 1.2. One notch
                    // back (Delta -120) gives -0.2 and scale 1 / 1.2 ≈ 0.833, the exact inverse,
                    // so in and out cancel. Delta 240 gives 1.4. Delta 0 gives 1 / 1 = 1. The
                    // scale is always positive.
                    double scaleFactor = ((double)mea.Delta / 120.0) * 0.2; // Since one notch signifies 120, work with +-0.2
                    double scale = scaleFactor > 0 ? 1 + scaleFactor : 1 / (1 - scaleFactor);
                    Vector2D pos = new Vector2D(mea.X, mea.Y);
                    // The wheel ignores the button flags, the throttle and ManipulationMode, and
                    // zooms about the cursor position.
                    viewModel.Camera.ScaleAtPoint(scale, pos);
                    viewModel.UseDynamicRendering = false;
                    view.CancelRender();
                    viewModel.Render(true);
                    break;
            }
        }

        /// <summary>
        /// Drops every existing input listener so this handler is the only one, then subscribes it
        /// to press, release, move and wheel. Clearing the static flags stops a flag left set
        /// earlier from making the first press count as a two-button zoom.
        /// </summary>
        public void StartNavigateMode(IController controller)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }
            controller.RemoveUserInputListeners();
            controller.AddUserInputListener(MouseHandler, UserInputActions.MouseDown | UserInputActions.MouseUp | UserInputActions.MouseMove | UserInputActions.MouseWheel);
            _LeftButtonDown = false;
            _RightButtonDown = false;
        }

        /// <summary>
        /// Maps each fixed-function subset to the mode it always uses; RotateViewpoint maps to
        /// RotateTarget. Neutral, the view subsets and any other value give None, which leaves the
        /// choice to the buttons.
        /// </summary>
        private static ViewManipulationMode NeutralNavigateMode(NavigationFunctionalitySubset subset)
        {
            if (subset == NavigationFunctionalitySubset.RotateViewpoint)
            {
                return ViewManipulationMode.RotateTarget;
            }
            if (subset == NavigationFunctionalitySubset.RotateEye)
            {
                return ViewManipulationMode.RotateEye;
            }
            if (subset == NavigationFunctionalitySubset.ZoomTarget)
            {
                return ViewManipulationMode.ZoomTarget;
            }
            if (subset == NavigationFunctionalitySubset.PanTarget)
            {
                return ViewManipulationMode.PanTarget;
            }

            return ViewManipulationMode.None;
        }

        /// <summary>
        /// The int is cast to NavigationFunctionalitySubset without a range check and stored before
        /// branching, so later mouse events see it. The throttle interval 500 / DesiredFrameRate is
        /// half a frame period in milliseconds. The four view subsets only move the camera and
        /// leave the listeners alone; every other value enters navigate mode.
        /// </summary>
        public bool Execute(IController controller, int subset)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DView view = controller.View as IScene3DView;
            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            INavigateToolState state = viewModel.GetInterface(typeof(INavigateToolState)) as INavigateToolState;

            state.ActivatedToolSubset = (NavigationFunctionalitySubset)subset;
            state.NavigationMilliseconds = 500.0 / view.Renderer.RendererConstraints.DesiredFrameRate;

            if(state.ActivatedToolSubset == NavigationFunctionalitySubset.ViewFront 
                || state.ActivatedToolSubset == NavigationFunctionalitySubset.ViewSide 
                || state.ActivatedToolSubset == NavigationFunctionalitySubset.ViewTop 
                || state.ActivatedToolSubset == NavigationFunctionalitySubset.ViewOblique)
            {
                return NavigateToSpecifiedView((NavigationFunctionalitySubset)state.ActivatedToolSubset, viewModel);
            }
            else
            {
                return Execute(controller);
            }
        }

        /// <summary>
        /// Does not set ActivatedToolSubset, so a direct call reuses the subset stored last. A
        /// field of view above 40 is lowered to 40 and a frame is rendered; at 40 or below, nothing
        /// is rendered.
        /// </summary>
        public bool Execute(IController controller)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DViewModel viewModel = controller.View.ViewModel as IScene3DViewModel;
            INavigateToolState state = viewModel.GetInterface(typeof(INavigateToolState)) as INavigateToolState;
            StartNavigateMode(controller);
            IScene3DView view = controller.View as IScene3DView;
            view.SetCursorOnAction(NeutralNavigateMode(state.ActivatedToolSubset));
            state.NavigationMilliseconds = 500.0 / view.Renderer.RendererConstraints.DesiredFrameRate;

            if (viewModel.Camera.FieldOfView > 40)
            {
                // sets defaults for this part
                viewModel.Camera.FieldOfView = 40;
                viewModel.UseDynamicRendering = false;
                viewModel.Render(true); // cleanup
            }
            return true;        
        }

        /// <summary>
        /// ViewSide maps to StandardViews.Back, as written. After every case, default included, the
        /// field of view is forced to 40 whatever its value, and a frame is rendered with dynamic
        /// rendering off.
        /// </summary>
        private static bool NavigateToSpecifiedView(NavigationFunctionalitySubset specifiedView, IScene3DViewModel viewModel)
        {
            switch (specifiedView)
            {
                case NavigationFunctionalitySubset.ViewFront:
                    viewModel.Camera.SetStandardRotation(Geometry.Camera.StandardViews.Front);
                    break;
                case NavigationFunctionalitySubset.ViewSide:
                    viewModel.Camera.SetStandardRotation(Geometry.Camera.StandardViews.Back);
                    break;
                case NavigationFunctionalitySubset.ViewTop:
                    viewModel.Camera.SetStandardRotation(Geometry.Camera.StandardViews.Top);
                    break;
                case NavigationFunctionalitySubset.ViewOblique:
                    viewModel.Camera.SetStandardRotation(Geometry.Camera.StandardViews.Isometric);
                    break;
                default:
                    break;
            }

            // sets defaults for this part
            viewModel.Camera.FieldOfView = 40;
            viewModel.UseDynamicRendering = false;
            viewModel.Render(true); // cleanup
            
            return true;
        }

        /// <summary>
        /// Compares Type objects by equality, so only typeof(IScene3DView) itself returns true. The
        /// Type of a concrete class implementing the interface returns false.
        /// </summary>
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
