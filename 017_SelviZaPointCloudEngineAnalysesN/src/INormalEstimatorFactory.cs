/*
 * Publishes two integer option descriptions for normal estimation, and a local-service factory
 * that creates an INormalEstimator from row and column counts plus named option values. Each
 * description property builds a new FieldDescription on every read, pairing its name constant,
 * cast to Identifier, with the int type info.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client
{
    public static class NormalGeneratorOptions
    {
        /// <summary>
        /// Public constant so callers can refer to this option by the same string its description
        /// uses.
        /// </summary>
        public const string SearchRadiusOptionName = "PointCloudEngine.Analyses.NormalGenerator.Option.SearchRadius";
        public const string CachePointCapacityOptionName = "PointCloudEngine.Analyses.NormalGenerator.Option.CachePointCapacity";

        public static FieldDescription SearchRadiusOption
        {
            get
            {
                return new FieldDescription((Identifier)SearchRadiusOptionName,
                                            TypeInfoFactory.GetTypeInfo(typeof(int)),
                                            false);
            }
        }

        public static FieldDescription CachePointCapacityOption
        {
            get
            {
                return new FieldDescription((Identifier)CachePointCapacityOptionName,
                                            TypeInfoFactory.GetTypeInfo(typeof(int)),
                                            false);
            }
        }
    }

    public interface INormalEstimatorFactory : ILocalService
    {
        INormalEstimator CreateNormalEstimator(int rows, int columns, NVNamedValues options);
    }
}
