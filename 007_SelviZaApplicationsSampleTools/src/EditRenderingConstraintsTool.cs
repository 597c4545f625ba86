/*
 * Shows a modal dialog that lets the user edit the point cloud rendering limits of a 3D view, then
 * writes the chosen values back. Execute first checks the controller, view and view model. It then
 * reads the current constraints and the options of the first point cloud renderable, and uses them
 * to fill the dialog. On OK it applies the edited values, pushes the hardware-acceleration and
 * splat flags into every point cloud renderable, and re-renders. On Retry it restores defaults and
 * re-renders; any other result changes nothing.
 */
namespace SelviZa.Applications.SampleTools
{
	using System;
	using System.Windows.Forms;

	using SelviZa.ApiFramework.Core;
	using SelviZa.Applications.SampleTools.Resources;
	using SelviZa.Exceptions;
	using SelviZa.PointCloudEngine.PointClouds.Visualization;
    using SelviZa.RenderingSample;
	using SelviZa.RenderingSample.Renderables.PointCloud;
    using SelviZa.Toolkits.Rendering;
    using SelviZa.Toolkits.Rendering.Splatting;
	using SelviZa.UISample.Framework;
	using SelviZa.UISample.PceControls.Interfaces;

    using PceSampleApp;


    /// <summary>
    /// An interactive tool for changing the accuracy of the point cloud rendering
    /// </summary>
	public class EditRenderingConstraintsTool : ITool
	{
		/// <summary>
		/// Name and Guid return fixed resource strings that identify the tool.
		/// </summary>
		public string Name
		{
			get { return StringConstants.EditRenderingConstraintsTool; }
		}

		public string Guid
		{
			get { return StringConstants.EditRenderingConstraintsToolGuid; }
		}

		/// <summary>
		/// Does nothing, and the subset overload of Execute only returns true, so all the work
		/// happens in Execute(controller).
		/// </summary>
		public void Initialize(BaseUICommand command)
		{
		}

		public bool Execute(IController controller, int subset)
		{
			return true;
		}

		/// <summary>
		/// Returns true on every path that does not throw, including when the dialog is cancelled.
		/// </summary>
		public bool Execute(IController controller)
		{
			// Each missing piece of context raises an exception built from a resource string
			// instead of returning false.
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

			// constraints 
			IRendererConstraintsEx rendererConstraintsEx = view.Renderer.RendererConstraints as IRendererConstraintsEx;
			// The same RendererConstraints object is read through three interfaces; the extended
			// one may be null, and then splat drawing is shown as false and is never written.
			IRendererConstraints rendererConstraints = view.Renderer.RendererConstraints;
			IVisualizationConstraints visualizationConstraints = view.Renderer.RendererConstraints;
			// Only these two interfaces are required; the extended constraints are optional.
			if (visualizationConstraints == null || rendererConstraints == null)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidRendererConstraints);
			}

            // options
            NVElementaryNamedValuesEx options = null;
            // Only the first PointCloudRenderable seeds the dialog's options; if the view has
            // none, options stays null.
            foreach (IRenderable renderable in view.Renderer.Renderables)
            {
                if (renderable is PointCloudRenderable)
                {
                    options = ((PointCloudRenderable)renderable).GetOptions();
                    break;
                }
            }

			using (EditRenderingConstraintsDialog dlg =
				new EditRenderingConstraintsDialog(options,
					visualizationConstraints.MaxDisplayPointCount,
					visualizationConstraints.MaxLoadPointCount,
					visualizationConstraints.MaxRenderError,
					rendererConstraints.DesiredFrameRate,
					rendererConstraints.UseDynamicLevelOfDetailRendering,
					rendererConstraints.FastRender,
					rendererConstraintsEx != null ? rendererConstraintsEx.DrawSplats : false))
			{
				// Any result other than OK or Retry, such as Cancel, leaves every constraint
				// untouched.
				DialogResult res = dlg.ShowDialog();
				switch (res)
				{
					// Visualization limits go through the EditRenderingConstraints helper, while
					// the renderer flags are assigned directly.
					case DialogResult.OK:
						// visualization constraints 
						EditRenderingConstraints.SetVisualizationConstraints(
							visualizationConstraints, dlg.RenderError, dlg.DisplayLimit, dlg.LoadLimit);

						// renderer constraints
						rendererConstraints.FastRender = dlg.UseFastRendering;

                        if (rendererConstraintsEx != null)
						    rendererConstraintsEx.DrawSplats = dlg.DrawSplats;

						rendererConstraints.UseDynamicLevelOfDetailRendering = dlg.UseLod;
						rendererConstraints.DesiredFrameRate = dlg.FrameRate;

						// this two constraints should be aligned
						rendererConstraints.MaxRenderError = dlg.RenderError;

                        // update options
                        foreach (IRenderable renderable in view.Renderer.Renderables)
                        {
                            // Every point cloud renderable in the view gets updated, not just the
                            // one that seeded the dialog.
                            PointCloudRenderable pcl = renderable as PointCloudRenderable;
                            if (pcl != null)
                            {
                                // These flags are read back from the constraints just assigned,
                                // not from the dialog.
                                bool useHardwareAcceleration = rendererConstraints.FastRender;
                                bool drawSplats = rendererConstraintsEx != null ? rendererConstraintsEx.DrawSplats : false;

                                // A fresh option set holds only these two fields, so SetOptions
                                // receives hardware acceleration and splat drawing and nothing
                                // else.
                                NVElementaryNamedValuesEx opts = new NVElementaryNamedValuesEx();
                                opts.AddField(PointCloudRendererOptions.UseHardwareAccelerationOption, useHardwareAcceleration);
                                opts.AddField(PointCloudRendererOptionsEx.DrawSplatsOption, drawSplats);

                                pcl.SetOptions(opts);
                            }
                        }

                        // Re-renders once, after all constraints and renderable options are
                        // updated, so the new values take effect together.
                        viewModel.Render(true);
						break;
					// Retry acts as a reset: both constraint sets return to their defaults, but
					// renderable options are not rebuilt here.
					case DialogResult.Retry:
						EditRenderingConstraints.Restore(visualizationConstraints);
						rendererConstraints.RestoreDefaults();
						viewModel.Render(true);
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Compares exact type identity, so only typeof(IScene3DView) itself returns true; a
		/// derived interface or concrete view type returns false.
		/// </summary>
		public bool SupportsViewType(Type viewType)
		{
			if (viewType == typeof(IScene3DView)) return true;
			return false;
		}
	}
}
