using System;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.Analyses.ColumnStream;
using SelviZa.PointCloudEngine.Analyses.TargetFinder;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace Analyses.Tests
{
    /// <summary>
    /// ColumnStreamProcessorBuilder and TargetFinderFactory check the licence in their
    /// constructors, and the licence stand-in always refuses. The tests begin behind that check:
    /// these methods create, through the products' own (internal) classes, exactly what the
    /// builders create after the check. Nothing in the products is bypassed or changed.
    /// </summary>
    internal static class AfterLicenceCheck
    {
        private static readonly Assembly ColumnStream = typeof(IColumnStreamProcessor).Assembly;
        private static readonly Assembly TargetFinder = typeof(ITargetFinder).Assembly;

        /// <summary>
        /// What <c>new ColumnStreamProcessorBuilder(rows, columns, type, threads)</c>, AddAlgorithm
        /// and Build() make.
        /// </summary>
        public static IColumnStreamProcessor BuildColumnStreamProcessor(int rowCount, int columnCount, TypeInfo typeInfo,
            int threadCount, params IColumnBasedAlgorithm[] algorithms)
        {
            // Constructor, after the licence check.
            object streamInfo = Call(New(ColumnStream, "StreamInfoFactory"), "Build", typeInfo);
            // Build().
            object columnProcessorBuilder = New(ColumnStream, "ColumnProcessorBuilder", rowCount, columnCount, streamInfo, threadCount);
            int maxWidth = int.MinValue;
            foreach (IColumnBasedAlgorithm algorithm in algorithms)
            {
                Call(columnProcessorBuilder, "AddAlgorithm", New(ColumnStream, "ColumnBasedAlgorithmInternal", algorithm));
                maxWidth = Math.Max(maxWidth, algorithm.MaxWidth);
            }
            int cacheCount = threadCount == 1 ? 2 * maxWidth : columnCount;
            object columnProcessor = Call(columnProcessorBuilder, "Build", cacheCount);
            return (IColumnStreamProcessor)New(ColumnStream, "ColumnStreamProcessor", columnCount, columnProcessor);
        }

        /// <summary>
        /// What <c>new TargetFinderFactory().Build(rows, columns, type, azimuthInterval,
        /// elevationInterval)</c> makes for a scan of at most 20000 columns a turn (no subsampling):
        /// BuildInner, with BuildUncompressed's column stream processor made as above.
        /// </summary>
        public static ITargetFinder BuildTargetFinder(int rowCount, int columnCount, TypeInfo typeInfo,
            double azimuthInterval, double elevationInterval)
        {
            int horizontalResolution = (int)((2.0 * Math.PI) / azimuthInterval);
            int verticalResolution = (int)((2.0 * Math.PI) / elevationInterval);
            if (horizontalResolution >= 20000.5f)
                throw new ArgumentException("the factory would subsample this scan", "azimuthInterval");

            object consumer = New(TargetFinder, "TargetConsumer", horizontalResolution, verticalResolution);
            var algorithm = (IColumnBasedAlgorithm)New(TargetFinder, "TargetFindingAlgorithm", 41, 41, horizontalResolution, consumer);
            IColumnStreamProcessor processor = BuildColumnStreamProcessor(rowCount, columnCount, typeInfo, 1, algorithm);
            object targetFinder = New(TargetFinder, "TargetFinder", processor, consumer);
            Decompressor decompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);
            return (ITargetFinder)New(TargetFinder, "TargetFinderCompressed", targetFinder, decompressor);
        }

        private static object New(Assembly assembly, string typeName, params object[] args)
        {
            Type type = assembly.GetType(assembly.GetName().Name + "." + typeName, true);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args, null);
        }

        private static object Call(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
