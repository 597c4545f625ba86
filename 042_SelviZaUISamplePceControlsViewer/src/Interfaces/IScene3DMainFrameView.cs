using System.Windows.Forms;
using SelviZa.RenderingSample;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The main window of the viewer: the information panes and the status bar around the 3D views.
  /// </summary>
  public interface IScene3DMainFrameView
  {
    /// <summary>
    /// Gets the grid that shows the point cloud properties.
    /// </summary>
    DataGridView Grid { get; }

    /// <summary>
    /// Gets the status bar message label.
    /// </summary>
    ToolStripStatusLabel StatusbarMessage { get; }

    /// <summary>
    /// Gets the status bar.
    /// </summary>
    StatusStrip Statusbar { get; }

    /// <summary>
    /// Gets the text box that shows information about picked points.
    /// </summary>
    RichTextBox PointsInfoBox { get; }

    /// <summary>
    /// Gets the tree of renderables.
    /// </summary>
    TreeView Tree { get; }

    /// <summary>
    /// Gets the tab control of the information pages.
    /// </summary>
    TabControl InformationTab { get; }

    /// <summary>
    /// Gets the status bar host of the progress control.
    /// </summary>
    ToolStripControlHost ProgressControlHost { get; }

    /// <summary>
    /// Gets the renderers of the auxiliary views; null when there are none.
    /// </summary>
    IRendererOpenGL[] AuxiliaryViewerRenderers { get; }

    /// <summary>
    /// Subscribes the window to the changes of the data models.
    /// </summary>
    void SetDataModelChangeHandler();
  }
}
