// Stand-in for the client part of the point-cloud engine's categorization codec: the option field
// with which a writer is told which point cloud a property file (an augmentation) belongs to. The
// PCI stand-in (stubs/SelviZa.PointCloudEngine.Services) notes it in the .pcit files it writes.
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
