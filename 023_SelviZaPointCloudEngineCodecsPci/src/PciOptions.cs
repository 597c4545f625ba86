using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Codecs.Pci.Client
{
    /// <summary>
    /// Definitions of options supported by the PCI codec.
    /// </summary>
    public static class PciOptions
    {
        /// <summary>The name of the ForceInCore option.</summary>
        public const String ForceInCoreOptionName = "PointCloudEngine.Codecs.Pci.Option.ForceInCore";
        /// <summary>The name of the ForceOutOfCore option.</summary>
        public const String ForceOutOfCoreOptionName = "PointCloudEngine.Codecs.Pci.Option.ForceOutOfCore";

        /// <summary>The name of the RecoveryFileName option.</summary>
        public const string RecoveryFileNameOptionName = "PointCloudEngine.Codecs.Pci.Option.RecoveryFileName";
        /// <summary>The name of the PerformRecovery option.</summary>
        public const string PerformRecoveryOptionName = "PointCloudEngine.Codecs.Pci.Option.PerformRecovery";
        /// <summary>The name of the StorageType option.</summary>
        public const string StorageTypeOptionName = "PointCloudEngine.Codecs.Pci.Option.StorageType";

        /// <summary>
        /// Options that may be included in a "STORAGE_TYPE" element
        /// </summary>
        public enum StorageTypes
        {
            /// <summary>"WriteOnceReadMany" append-only file-based storage</summary>
            WormFlatFile,

            /// <summary>"read-write" file-based storage</summary>
            Transactional,

            /// <summary>Store PCI in memory - incurs no disk IO</summary>
            InMemory
        };

        /// <summary>
        /// Each option has one shared template built once by the static constructor; the public
        /// properties below hand out clones so callers never change these.
        /// </summary>
        private static readonly FieldDescription _StorageTypeOption;
        private static readonly FieldDescription _RecoveryFileNameOption;
        private static readonly FieldDescription _PerformRecoveryOption;
        private static readonly FieldDescription _ForceInCoreOption;
        private static readonly FieldDescription _ForceOutOfCoreOption;

        static PciOptions()
        {
            #region Writing/Storage related options

            // The third argument is false for every option defined here.
            _RecoveryFileNameOption = new FieldDescription(
                RecoveryFileNameOptionName,
                TypeInfoFactory.GetTypeInfo(typeof (string)),
                false);

            _PerformRecoveryOption = new FieldDescription(
                PerformRecoveryOptionName,
                TypeInfoFactory.GetTypeInfo(typeof (bool)),
                    // boolean type has no min/max value
                false);

            #endregion

            _ForceInCoreOption = new FieldDescription(
                ForceInCoreOptionName,
                TypeInfoFactory.GetTypeInfo(typeof (bool)), // boolean type has no min/max value
                false);

            _ForceOutOfCoreOption = new FieldDescription(
                ForceOutOfCoreOptionName,
                TypeInfoFactory.GetTypeInfo(typeof (bool)), // boolean type has no min/max value
                false);

            // The storage type is described as an ApiEnum whose upper bound is the last member of
            // StorageTypes, so a member added after InMemory stays out of range until this bound
            // is moved.
            var storageTypes = (TypeInfo)TypeInfoFactory.GetTypeInfo(typeof(ApiEnum));
            // Relies on the declared order WormFlatFile, Transactional, InMemory, giving the
            // values 0, 1 and 2.
            storageTypes.MaxValue = (int) StorageTypes.InMemory;
            _StorageTypeOption = new FieldDescription(StorageTypeOptionName, storageTypes, false);
        }


        #region Writing/Storage Related Options

        public static FieldDescription RecoveryFileNameOption
        {
            // Returns a fresh clone on every get, so two reads never share an instance.
            get{ return (FieldDescription)_RecoveryFileNameOption.Clone(); }
        }

        public static FieldDescription PerformRecoveryOption
        {
            get { return (FieldDescription)_PerformRecoveryOption.Clone(); }
        }
        #endregion

        public static FieldDescription ForceInCoreOption
        {
            get { return (FieldDescription) _ForceInCoreOption.Clone(); }
        }

        public static FieldDescription ForceOutOfCoreOption
        {
            get { return (FieldDescription) _ForceOutOfCoreOption.Clone(); }
        }

        public static FieldDescription StorageTypeOption
        {
            get { return (FieldDescription) _StorageTypeOption.Clone(); }
        }
    }
}
