using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Services;
using SelviZa.PrivateUtilities;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace Pcitool.Tests
{
    /// <summary>
    /// A fresh folder with the PCI codec the exe's config registers, small clouds written into it,
    /// and the reading of records back.
    /// </summary>
    internal sealed class Workspace : IDisposable
    {
        /// <summary>
        /// A new GUID folder per instance keeps tests from sharing files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "pcitool-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The codec is built directly under the id the exe's config registers for it.
        /// </summary>
        public readonly PciCodec Codec = new PciCodec((Identifier)"SelviZa.PointCloudEngine.Services.PciCodec", null);

        public Workspace()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            // Unlike ScodCloud, a failure to delete is not caught here and surfaces from Dispose.
            Directory.Delete(Folder, true);
        }

        public string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }

        public Identifier Url(string name)
        {
            return (Identifier)UrlFileName.FileNameToAbsoluteUrl(PathOf(name));
        }

        public static TypeInfo RecordType(params FieldDescription[] fields)
        {
            // Fields are added in the order given, which is the order of the record's values.
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            foreach (FieldDescription field in fields)
                type.AddField(field);
            return type;
        }

        /// <summary>
        /// Writes points (x, y, z[, intensity]) with the PCI codec; a .pcit keeps only the intensity.
        /// </summary>
        public void WritePci(string name, bool withIntensity, params double[][] points)
        {
            // With intensity, each point has a fourth value, which is cast to a short.
            TypeInfo type = withIntensity
                ? RecordType(WellKnownFields.Location3DProperty, WellKnownFields.IntensityProperty)
                : RecordType(WellKnownFields.Location3DProperty);
            List<NVPrimitiveNamedValuesEx> records = new List<NVPrimitiveNamedValuesEx>();
            foreach (double[] point in points)
            {
                NVPrimitiveNamedValuesEx record = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(type);
                record.SetValueByName(WellKnownFields.Location3DProperty.Name, Tuple(point[0], point[1], point[2]));
                if (withIntensity)
                    record.SetValueByName(WellKnownFields.IntensityProperty.Name, (short)point[3]);
                records.Add(record);
            }
            using (IRPropertyWriter writer = Codec.CreatePropertyWriter(Url(name)))
            {
                // The same field list is passed as both field lists.
                writer.SetTypes(type, type.Fields, type.Fields, null);
                // Begin, AddItems and End must run in this order. The result of End is taken and
                // disposed so that the write completes.
                writer.Begin();
                writer.AddItems(records);
                using (IVProgressMonitor monitor = writer.End())
                using ((IDisposable)monitor.GetResult())
                {
                }
            }
        }

        public static NVDouble3D Tuple(double x, double y, double z)
        {
            NVDouble3D result = new NVDouble3D();
            result.X = x;
            result.Y = y;
            result.Z = z;
            return result;
        }

        /// <summary>
        /// Every record as (x, y, z[, intensity]), rounded to 9 decimals.
        /// </summary>
        public static List<double[]> Points(IRPropertyContainer container)
        {
            // A negative index means the container has no intensity field.
            bool hasIntensity = container.PropertyType.GetIndexOfName(WellKnownFields.IntensityProperty.Name) >= 0;
            List<double[]> result = new List<double[]>();
            using (IVUniformIterator<NVPrimitiveNamedValuesEx> iterator = container.GetProperties())
            {
                while (iterator.HasNext)
                {
                    NVPrimitiveNamedValuesEx record = iterator.GetNext();
                    NVDouble3D location = (NVDouble3D)record.GetValueByName(WellKnownFields.Location3DProperty.Name);
                    double[] point = hasIntensity
                        ? new[] { location.X, location.Y, location.Z, record.GetShortByName(WellKnownFields.IntensityProperty.Name) }
                        : new[] { location.X, location.Y, location.Z };
                    // Rounding hides floating noise, such as that left by the quaternion turn, so
                    // exact arrays can be compared.
                    result.Add(Array.ConvertAll(point, value => Math.Round(value, 9)));
                }
            }
            return result;
        }

        /// <summary>
        /// Calls a private or internal static method of a product class.
        /// </summary>
        public static object CallStatic(Type type, string methodName, params object[] args)
        {
            // Public methods are found as well as private and internal ones.
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws see the product's exception
                // type. The inner exception's stack trace is reset here.
                throw e.InnerException;
            }
        }
    }
}
