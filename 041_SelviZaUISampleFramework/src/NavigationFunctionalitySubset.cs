namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for NavigationFunctionalitySubset.
	/// </summary>
	/// <version version="1.2.0">Added properties All, FrontView, TopVIew, and RightView.</version>
	/// <version version="1.0.0">First Release</version>
	public enum NavigationFunctionalitySubset
	{
		/// <summary>
		/// The order sets the int values 0 to 8 passed as subset; reordering changes their meaning.
		/// </summary>
		All,
		RotateAroundTarget,
		RotateAroundEye,
		Zoom,
		Pan,
		FrontView,
		TopView,
		RightView,
        IsoView,
		// Names the sample tools use for the same subsets.
		Neutral = All,
		RotateViewpoint = RotateAroundTarget,
		RotateEye = RotateAroundEye,
		ZoomTarget = Zoom,
		PanTarget = Pan,
		ViewFront = FrontView,
		ViewTop = TopView,
		ViewSide = RightView,
		ViewOblique = IsoView
	}
}
