/*
 * Static helpers that bridge plain .NET types and the point cloud framework: checking and copying
 * data at URLs through a lazily built remote stream factory, building transforms, boxes and option
 * sets, reading a cloud's bounding box metadata, and summing file sizes in a storage directory.
 * The factory is created on the first call to CopyUrl and reused by every later call.
 */
using System.IO;
using System;
using SelviZa.ApiFramework.RemoteStreams;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Geometry;
using SelviZa.Grids;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;
using SelviZa.ApiFramework.ComponentParts;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine.Codecs.Pcs.Client;

namespace CsUtility
{
    public class CsConversions
    {
        private static bool _InitializedFactory;
        private static RemoteStreamFactory _Factory;
        /// <summary>
        /// Creates the factory on first access and returns the same instance afterwards; the
        /// separate flag, not a null check, records that creation happened.
        /// </summary>
        private static RemoteStreamFactory Factory
        {
            get
            {
                if (!_InitializedFactory)
                {
                    _Factory = new RemoteStreamFactory(new RemoteStreamService());
                    _InitializedFactory = true;
                }
                return _Factory;
            }
        }

        /// <summary>
        /// Test whether something exists at the given url.
        /// Only local filenames are allowed.
        /// </summary>
        /// <param name="url">The URL to test</param>
        /// <returns>Whether something exists at the given url</returns>
        public static bool UrlExists (Identifier url)
        {
            // Only local file URLs are accepted: the escaped form is turned into an absolute path
            // and checked with File.Exists, which is false for a directory; any other URL throws.
            if (UrlFileName.IsLocalFileUrl(url.EscapedForm))
                return File.Exists(UrlFileName.FileUrlToAbsoluteFileName(url.EscapedForm));
            else
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("Remote URL Not Allowed");
        }

        /// <summary>
        /// Copy data from one url to another
        /// </summary>
        /// <param name="source">source URL</param>
        /// <param name="target">target URL</param>
        public static void CopyUrl (Identifier source, Identifier target)
        {
            using (IRemoteStreamReader sourceReader = Factory.Open(source))
            {
                using (IRemoteStreamWriter targetWriter = Factory.Create(target))
                {
                    long length = sourceReader.Length;
                    // The target is sized to the source length before any write; a zero-length
                    // source skips the loop and leaves an empty target.
                    targetWriter.SetLength(length);
                    int readSize = GCUtilities.SmallObjectMaxByteCount;
                    long remaining = length;
                    long loc = 0;
                    while (remaining > 0)
                    {
                        // Each pass copies at most SmallObjectMaxByteCount bytes at the same
                        // offset in both streams, so a source of two and a half chunks is copied
                        // as two full chunks and one half chunk.
                        long currSize = System.Math.Min(remaining, readSize);
                        byte[] buff = sourceReader.Read(loc, (int)currSize);
                        targetWriter.Write(loc, buff);
                        loc += currSize;
                        remaining -= currSize;
                    }
                }
            }
        }

        public static NVTransform BuildTransform(Quaternion quatFirst, Vector3D translateSecond)
        {
            NVTransformBuilder trBldr = new NVTransformBuilder();
            // The rotation goes to the builder before the translation, in the order the parameter
            // names give.
            trBldr.Apply(quatFirst);
            trBldr.Apply(translateSecond);
            return trBldr.GetNVTransform();
            }

        public static NVBox3D Box3DToNVBox3D(Box3D box)
        {
            return ConversionUtilities.Box3DToNVBox3D(box);
        }

        public static NVPrimitiveNamedValues BuildOptions(FieldDescription fd, object value)
        {
            TypeInfo tinfo = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            // The new type info holds this single field, so the value goes in at index 0.
            tinfo.AddField(fd);
            NVPrimitiveNamedValuesEx opts = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateNamedValues(tinfo);
            opts.SetValueByIndex(0, value);
            return opts;
        }

        public static NVBox3D BoxFromProperties(IRProperties3D pc)
        {
            return (NVBox3D)pc.IntrinsicMetadata.GetValueByName((Identifier)"PointCloudEngine.Metadata.BoundingBox");
                }

        public static void SetPcsNormalEstimatorWindowWidth(NVElementaryNamedValuesEx vals, int windowWidth)
        {
            vals.AddField(PcsOptions.NormalEstimatorWindowWidthOption, windowWidth);
        }

        public static long GetPceStorageDirectorySize (string pceStorageDir)
        {
            long size = 0;
            // A missing directory gives 0; only files directly in the directory are counted, not
            // those in subdirectories.
            if (Directory.Exists(pceStorageDir))
            {
                string[] files = Directory.GetFiles(pceStorageDir);
                foreach (string file in files)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    size += fileInfo.Length;
                }
            }
            return size;
        }
    }
}
