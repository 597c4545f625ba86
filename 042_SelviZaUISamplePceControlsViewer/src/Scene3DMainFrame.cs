/*
 * Builds the main Windows Forms frame of a point-cloud 3D viewer. A main split container holds a
 * status strip with a progress host on the left, and later the first child 3D view. On the right,
 * a second split container holds an information tab control above and the second child view below.
 * After Initialize supplies the controller and view model, AddChildViewControls docks the child
 * views and subscribes to data-model Changed events, which lead to UpdateFromModel. Closing the
 * frame asks the controller to close the point-cloud source and then forces a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using SelviZa;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.PointCloudEngine;
using SelviZa.PrivateUtilities;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.Toolkits.Rendering;
using SelviZa.UISample.Controls.OpenGL;
using SelviZa.UISample.Controls.Progress;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
                                                                                      

namespace SelviZa.UISample.PceControls.Viewer

{
  public class Scene3DMainFrame : MvcFormView, 
      IScene3DMainFrameView
  {

    #region Construction

    /// <summary>
    /// Building every control here means the frame has a full layout before any child view or
    /// controller exists; child views are only added later by AddChildViewControls.
    /// </summary>
    public Scene3DMainFrame()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initialize view
    /// </summary>
    private void InitializeComponent()
    {                   
      this._SplitContainerMain = new SplitContainer();
      this._StatusStrip = new StatusStrip();
      this._StatusbarMessage = new ToolStripStatusLabel();
      this._ToolStripMemoryPerfTab = new ToolStrip();
      this._UpdateMemoryPerfButton = new ToolStripButton(
        StringTable.MemoryPerfUpdateButtonTitleFormat(CultureInfo.CurrentUICulture));
      this._AutoUpdateCheckButton = new ToolStripButton(
        StringTable.AutoUpdateCheckButtonFormat(CultureInfo.CurrentUICulture));
      this._ForceGarbageCollectButton = new ToolStripButton(
        StringTable.ForceGCFormat(CultureInfo.CurrentUICulture));
      this._SplitContainerMetaData = new SplitContainer();
      this._PropertiesTreeView = new TreeView();
      this._PropertiesGridView = new DataGridView();
      this._InfoTabControl = new TabControl();
      this._TabPageExplorer = new TabPage();
      this._TabPageInfoPoints = new TabPage();
      this._TabPageMemoryPerformance = new TabPage();
      this._TabPageGraphingControl = new TabPage();
      this._TabPagePointLoadPerformance = new TabPage();
      this._PointsInfoBox = new RichTextBox();
      this._PointsLoadPerformaceGrid = new DataGridView();
      this._MemoryPerformance = new RichTextBox();
      this._ProgressControlHost = 
        new ToolStripProgressControlHost();

      this._SplitContainerMain.Panel1.SuspendLayout();
      this._SplitContainerMain.Panel2.SuspendLayout();
      this._SplitContainerMain.SuspendLayout();
      this._StatusStrip.SuspendLayout();
      this._SplitContainerMetaData.Panel1.SuspendLayout();
      this._SplitContainerMetaData.Panel2.SuspendLayout();
      this._SplitContainerMetaData.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)
        this._PropertiesGridView).BeginInit();
      this.SuspendLayout();

      //
      // splitContainerMain
      //
      this._SplitContainerMain.Dock = DockStyle.Fill;
      this._SplitContainerMain.Location = 
        new Point(0, 0);
      this._SplitContainerMain.Name = 
        "splitContainerMain";
      //
      // splitContainerMain.Panel1
      //
      this._SplitContainerMain.Panel1.Controls.Add(
        this._StatusStrip);
      //
      // splitContainerMain.Panel2
      //
      this._SplitContainerMain.Panel2.Controls.Add(
        this._SplitContainerMetaData);
      this._SplitContainerMain.Size = 
        new Size(1120, 691);
      this._SplitContainerMain.SplitterDistance = 809;
      this._SplitContainerMain.TabIndex = 0;

      //                            
      // _StatusStrip
      //                                        
      this._StatusStrip.Items.AddRange(
        new ToolStripItem[] 
        { this._StatusbarMessage, this.ProgressControlHost });
      this.ProgressControlHost.Size = 
        this.ProgressControlHost.Control.Size;
      this.ProgressControlHost.Dock = DockStyle.Fill;
      this._StatusStrip.Name = "_StatusStrip";
      this._StatusStrip.Size = new Size(809, 22);
      this._StatusStrip.TabIndex = 1;
      this._StatusStrip.Text = StringTable.StatusStripFormat(
        CultureInfo.CurrentUICulture);
      this._StatusStrip.CanOverflow = true;
      this._StatusStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      //
      // _StatusbarMessage
      //
      this._StatusbarMessage.Name = "_StatusLabelNumPoints";
      this._StatusbarMessage.Size = new Size(0, 17);
      //                                    
      // _SplitContainerMetaData
      //
      this._SplitContainerMetaData.Dock = DockStyle.Fill;
      this._SplitContainerMetaData.Location = 
        new Point(0, 0);
      this._SplitContainerMetaData.Name = 
        "splitContainerMetaData";
      this._SplitContainerMetaData.Orientation =
        Orientation.Horizontal;
      //
      // _TabPageExplorer
      //
      _TabPageExplorer.Text = StringTable.RenderablesExplorerFormat(
        CultureInfo.CurrentUICulture);
      this._TabPageExplorer.Controls.Add(
          _PropertiesTreeView);
      //
      // _PropertiesTreeViewTabPage
      //
      this._PropertiesTreeView.Location = new Point(1, 1);
      this._PropertiesTreeView.Dock = DockStyle.Fill;

      //
      // _TabPageInfoPoints
      //
      _TabPageInfoPoints.Text = StringTable.PageTitlePointsInfoFormat(
        CultureInfo.CurrentUICulture);
      this._TabPageInfoPoints.Controls.Add(
          _PointsInfoBox);
      this._PointsInfoBox.Dock = DockStyle.Fill;

      //
      // _InfoTabControl._TabPageMemoryPerformance
      //
      _TabPageMemoryPerformance.Text = StringTable.PageTitleMemoryPerformanceFormat(
        CultureInfo.CurrentUICulture);

      this._ToolStripMemoryPerfTab.Items.Add(this._UpdateMemoryPerfButton);
      this._ToolStripMemoryPerfTab.Items.Add(new ToolStripSeparator());
      this._AutoUpdateCheckButton.CheckOnClick = true;
      this._ToolStripMemoryPerfTab.Items.Add(this._AutoUpdateCheckButton);
      this._ToolStripMemoryPerfTab.Items.Add(new ToolStripSeparator());
      this._ToolStripMemoryPerfTab.Items.Add(this._ForceGarbageCollectButton);
      this._ToolStripMemoryPerfTab.GripStyle = ToolStripGripStyle.Hidden;
      this._ToolStripMemoryPerfTab.Dock = DockStyle.Top;

      this._TabPageMemoryPerformance.Controls.Add(this._MemoryPerformance);
      this._TabPageMemoryPerformance.Controls.Add(this._ToolStripMemoryPerfTab);

      this._MemoryPerformance.Location =
        new Point(1, 1 + this._ToolStripMemoryPerfTab.Height);
      this._MemoryPerformance.Size = 
        new Size(this._ToolStripMemoryPerfTab.Width, 
        this._TabPageMemoryPerformance.Height - 
        this._ToolStripMemoryPerfTab.Height - 1);
      this._MemoryPerformance.Anchor =
        AnchorStyles.Top | AnchorStyles.Bottom |
        AnchorStyles.Left | AnchorStyles.Right;

      // _TabPagePointsLoadPerformance
      //
      _TabPagePointLoadPerformance.Text = StringTable.PageTitlePointLoadPerformanceFormat(
        CultureInfo.CurrentUICulture);
      this._TabPagePointLoadPerformance.Controls.Add(
        this._PointsLoadPerformaceGrid);
      this._PointsLoadPerformaceGrid.Location = new Point(1, 1);
      this._PointsLoadPerformaceGrid.Dock = DockStyle.Fill;

      // _InfoTabControl.TabPages - order is important
      _InfoTabControl.TabPages.Add(_TabPagePointLoadPerformance);
      _InfoTabControl.TabPages.Add(_TabPageMemoryPerformance);
      _InfoTabControl.TabPages.Add(_TabPageInfoPoints);

      this._SplitContainerMetaData.Panel1.Controls.Add(
        _InfoTabControl);
      _InfoTabControl.Location = new Point(0, 0);
      _InfoTabControl.Dock = DockStyle.Fill;
      _InfoTabControl.Size = new Size(307, 356);

      this._SplitContainerMetaData.Size = new Size(307, 691);
      this._SplitContainerMetaData.SplitterDistance = 356;
      this._SplitContainerMetaData.TabIndex = 0;
      // 
      // _PropertiesGridView
      // 
      this._PropertiesGridView.ColumnHeadersHeightSizeMode =
        DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._PropertiesGridView.Dock = DockStyle.Fill;
      this._PropertiesGridView.Location = new Point(0, 0);
      this._PropertiesGridView.Name = "_PropertiesGridView";
      this._PropertiesGridView.Size = new Size(307, 331);
      this._PropertiesGridView.TabIndex = 0;
      //
      // Scene3DMainFrame
      //
      this.ClientSize = new Size(_WidthFudge + 1233, 730);
      this.Controls.Add(this._SplitContainerMain);
      this.Name = "Scene3DMainFrame";

        _SplitContainerMain.Panel1.ResumeLayout(false);
        _SplitContainerMain.Panel1.PerformLayout();
        _SplitContainerMain.Panel2.ResumeLayout(false);
        _SplitContainerMain.ResumeLayout(false);
        _StatusStrip.ResumeLayout(false);
        _StatusStrip.PerformLayout();
        _SplitContainerMetaData.Panel1.ResumeLayout(false);
        _SplitContainerMetaData.Panel2.ResumeLayout(false);
        _SplitContainerMetaData.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this._PropertiesGridView).EndInit();
        System.ComponentModel.ComponentResourceManager 
          resources = new System.ComponentModel.ComponentResourceManager(
          typeof(Images));
        this.Icon = System.Drawing.Icon.FromHandle(
          ((System.Drawing.Bitmap) resources.GetObject(
          "AlrinorLogo16")).GetHicon());
        this.ResumeLayout(false);

      this._ProgressControlHost.ProgressControl.Hide();

      this.Closing += new 
        System.ComponentModel.CancelEventHandler(Scene3DMainFrame_Closing);
    }

    /// <summary>
    /// Handle closing of Viewer - clean up
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Scene3DMainFrame_Closing(object sender,
      System.ComponentModel.CancelEventArgs e)
    {
      // The as cast gives null when no controller is set or it has another type, and then the
      // frame closes without any cleanup.
      IScene3DController controller =
        this.Controller as IScene3DController;

      if (controller != null)
      {
        // The source is closed before the forced collection, so objects it releases can already be
        // reclaimed when the collection runs.
        controller.ClosePointCloudSource();

        GCUtilities.ForceGC(true);
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// These read-only accessors return the controls themselves, so callers can change their
    /// contents directly.
    /// </summary>
    public TreeView Tree
    {
      get { return this._PropertiesTreeView; }
    }

    public DataGridView Grid
    {
      get { return this._PropertiesGridView; }
    }

    public TabControl InformationTab
    {
      get { return this._InfoTabControl; }
    }

    public RichTextBox PointsInfoBox
    {
      get { return this._PointsInfoBox; }
    }

    public StatusStrip Statusbar
    {
      get { return this._StatusStrip; }
    }

    public ToolStripStatusLabel StatusbarMessage
    {
      get { return this._StatusbarMessage; }
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Initialize this view. Note may have multiple views
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="viewModel"></param>
    public override void Initialize(IController controller, IViewModel viewModel)
    {
      base.Initialize(controller, viewModel);

      // The title comes from the string table for the current UI culture, so it follows the user's
      // language.
      this.Text = StringTable.ApplicationTitleFormat(
        CultureInfo.CurrentUICulture);
    }

    /// <summary>
    /// Add a child view to the output windows. Note only
    /// adds the first two child views
    /// </summary>
    public override void AddChildViewControls()
    {
      if (this.Children.Count < 1)
      {
        return;
      }
      // A first child that is not a Scene3DView is skipped, and no Changed handlers are attached
      // for it, but the second child is still handled.
      Scene3DView view = this.Children[0] as Scene3DView;
      if (view != null)
      {
        this._SplitContainerMain.Panel1.Controls.Add(view);
        // Dock is set after Anchor, and in Windows Forms the one set last takes effect, so the
        // view fills the panel.
        view.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        view.Dock = System.Windows.Forms.DockStyle.Fill;
        view.AddToolButtonHandlers(this);
        // Both the frame's own data model and the data model of the controller's first child lead
        // to UpdateFromModel, so a change in either refreshes the frame.
        ViewModel.DataModel.Changed += new EventHandler(DataModel_Changed);
        Controller.Children[0].DataModel.Changed += new EventHandler(DataModel_Changed);
      }

      
      if (this.Children.Count < 2)
      {
        return;
      }
      
      view = this.Children[1] as Scene3DView;
      if (view != null)
      {
        // The second view goes into the lower panel of the metadata split, below the information
        // tabs.
        this._SplitContainerMetaData.Panel2.Controls.Add(view);
        view.Dock = System.Windows.Forms.DockStyle.Fill;
        view.Anchor = AnchorStyles.Top | AnchorStyles.Left;
      }
    }

    void DataModel_Changed(object sender, EventArgs e)
    {
      this.UpdateFromModel();
    }

    public override void UpdateFromModel()
    {
      IScene3DDataModel scene3DModel = 
        ViewModel.DataModel as IScene3DDataModel;

      // when dropped into an open-suspended project by menu
      if (scene3DModel.PointCloudStore == null)
      {
        // Only the case with no point-cloud store is handled: the status text is blanked and the
        // points info is cleared; when a store is present, nothing changes here.
        this.StatusbarMessage.Text = "";
        this.PointsInfoBox.Clear();
      }
    }

    public void SetDataModelChangeHandler()
    {
      // Each call adds another subscription and none are removed here, so after repeated calls
      // UpdateFromModel runs once per subscription on each Changed event.
      ViewModel.DataModel.Changed += new EventHandler(DataModel_Changed);
      Controller.Children[0].ViewModel.DataModel.Changed += new EventHandler(DataModel_Changed);
    }
    #endregion

    #region Helper Methods

    /// <summary>
    /// Add a menu strip to the form's list of menu strips.
    /// Could use a dictionary or have a method to get the object
    /// </summary>
    /// <param name="id">Unique Id</param>
    /// <param name="menuStrip">Menu strip</param>
    /// <returns></returns>
    protected bool AddToMenuTable(string id, MenuStrip menuStrip)
    {
      // When the id already exists, the method returns false and keeps the entry already there, so
      // the first strip registered under an id stays.
      if (this.MenuStrips.ContainsKey(id))
      {
        return false;
      }
      this.MenuStrips.Add(id, menuStrip);
      return true;
    }                                                              

    /// <summary>
    /// Add a tool strip to the form's list of tool strips.
    /// Could use a dictionary or have a method to get the object
    /// </summary>
    /// <param name="id">Unique Id</param>
    /// <param name="toolStrip">Tool strip</param>
    /// <returns></returns>
    protected bool AddToToolStripTable(string id, ToolStrip toolStrip)
    {
      // Same rule as for menu strips: a duplicate id returns false and the earlier tool strip
      // stays registered.
      if (this.ToolStrips.ContainsKey(id))
      {
        return false;
      }
      this.ToolStrips.Add(id, toolStrip);
      return true;
    }

    #endregion

    #region Private data

    /// <summary>
    /// This is added to the base client width: 1 + 1233 gives a client area 1234 pixels wide.
    /// </summary>
    private const int _WidthFudge = 1;

    private System.Windows.Forms.SplitContainer _SplitContainerMetaData;
  
    private System.Windows.Forms.TreeView _PropertiesTreeView;
    private System.Windows.Forms.DataGridView _PropertiesGridView;


    private System.Windows.Forms.StatusStrip _StatusStrip;    
    private System.Windows.Forms.ToolStripStatusLabel _StatusbarMessage;


    private System.Windows.Forms.SplitContainer _SplitContainerMain;
    private System.Windows.Forms.TabControl _InfoTabControl;
    private TabPage _TabPageInfoPoints;
    private TabPage _TabPagePointLoadPerformance;
    private TabPage _TabPageMemoryPerformance;
    private TabPage _TabPageGraphingControl;
    private TabPage _TabPageExplorer;
    private RichTextBox _PointsInfoBox;
    private DataGridView _PointsLoadPerformaceGrid;
    private RichTextBox _MemoryPerformance;
    private ToolStrip _ToolStripMemoryPerfTab;
    private ToolStripButton _UpdateMemoryPerfButton;
    private ToolStripButton _AutoUpdateCheckButton;
    private ToolStripButton _ForceGarbageCollectButton;
    private ToolStripProgressControlHost _ProgressControlHost;
    /// <summary>
    /// Its Size is taken from the hosted control during construction, and its progress control
    /// starts hidden.
    /// </summary>
    public ToolStripControlHost ProgressControlHost
    {
      get { return _ProgressControlHost;}
    }
    #endregion

    #region IScene3DMainFrameView Members

    /// <summary>
    /// For auxiliary window views
    /// </summary>
    public IRendererOpenGL[] AuxiliaryViewerRenderers
    {
      get { return null; } // not used as no auxiliary views are used
    }

    #endregion
  }
}
