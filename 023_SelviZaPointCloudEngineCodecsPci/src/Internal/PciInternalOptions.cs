using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Codecs.Pci.Internal
{
    /// <summary>
    /// Definitions of options of the PCI codec that are not part of its public client options.
    /// </summary>
    public static class PciInternalOptions
    {
        /// <summary>The name of the ChunkingMethod option.</summary>
        public const String ChunkingMethodOptionName = "PointCloudEngine.Codecs.Pci.Option.ChunkingMethod";

        /// <summary>
        /// How the PCI writer fills its chunks.
        /// </summary>
        public enum ChunkingMethod
        {
            /// <summary>Every chunk is filled to its maximum capacity.</summary>
            MaxCapacityChunkingMethod
        };

        private static readonly FieldDescription _ChunkingMethodOption;

        static PciInternalOptions()
        {
            // Described as an ApiEnum bounded by the last member of ChunkingMethod, as PciOptions
            // does for its storage types.
            var chunkingMethods = (TypeInfo)TypeInfoFactory.GetTypeInfo(typeof(ApiEnum));
            chunkingMethods.MaxValue = (int) ChunkingMethod.MaxCapacityChunkingMethod;
            _ChunkingMethodOption = new FieldDescription(ChunkingMethodOptionName, chunkingMethods, false);
        }

        public static FieldDescription ChunkingMethodOption
        {
            get { return (FieldDescription) _ChunkingMethodOption.Clone(); }
        }
    }
}
