/*
 * Holds shared PCI codec constants. These are the implementation type names of the PCI property
 * and the PCI-extension property, each kept both as an obsolete string constant and as a prebuilt
 * Identifier, plus a point depth value.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.PointCloudEngine.Codecs.Pci.Client
{
    public static class PciConstants
    {
        /// <summary>
        /// Property Implementation Types
        /// </summary>

        private static readonly Identifier _PciImplementationTypeIdentifier = new Identifier("SelviZa.IRProperties3D.Pci");
        /// <summary>
        /// The string constant repeats the text used to build the cached identifier above, so
        /// changing one without the other makes them disagree.
        /// </summary>
        [Obsolete]
        public const String PciImplementationTypeName = "SelviZa.IRProperties3D.Pci";
        [Obsolete]
        public static Identifier PciImplementationTypeIdentifier
        {
            // Returns the one instance built at type initialization, so no new Identifier is
            // created per access.
            get { return _PciImplementationTypeIdentifier; }
        }

        private static readonly Identifier _PciExtensionImplementationTypeIdentifier = new Identifier("SelviZa.IRProperties3D.PciExtension");
        /// <summary>
        /// Same pairing as above: this name must match the string passed to the extension
        /// identifier.
        /// </summary>
        [Obsolete]
        public const String PciExtensionImplementationTypeName = "SelviZa.IRProperties3D.PciExtension";
        [Obsolete]
        public static Identifier PciExtensionImplementationTypeIdentifier
        {
            get { return _PciExtensionImplementationTypeIdentifier; }
        }

        /// <summary>
        /// Depth Change
        /// </summary>
        public const short InfinitePointDepth = 120;
    }
}
