using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Codecs.Categorization.Client
{
	/// <summary>
	/// Fields of the categorization codec.
	/// </summary>
	public static class WellKnownFields
	{
		public const string AugmentationTargetGeneralName = "Standard.General.AugmentationTarget";

		private static readonly FieldDescription _AugmentationTargetGeneral =
			new FieldDescription(new Identifier(AugmentationTargetGeneralName), TypeInfoFactory.GetTypeInfo(typeof(Identifier)), false);

		/// <summary>
		/// The location (URL) of the point cloud that the written properties augment.
		/// </summary>
		public static FieldDescription AugmentationTargetGeneral
		{
			get { return (FieldDescription)_AugmentationTargetGeneral.Clone(); }
		}
	}
}
