/*
 * Provides a data-management service for one point-cloud file format called "scod". It can open
 * such files as Properties3D containers, create Writer instances for new files, and copy a
 * property container into a new file. Read and CreatePropertyWriter first check the location and
 * turn the file URL into a full local path, and the writer path deletes any file already there.
 * Translate sets up a writer by calling SetOptions and then SetTypes, queues a TranslateThread on
 * the thread pool, and returns at once with a monitor that the background run updates. The format
 * collections are static, built once in the static constructor, and shared by the description of
 * every instance.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using SelviZa.Exceptions;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Services;

	namespace SelviZa.PointCloudEngine.Codecs.Sample
	{
		/// <summary>
		/// Acts as reader, property-writer factory and translator for one format; because it
		/// derives from MarshalByRefObject, callers in another application domain reach this
		/// instance through a proxy.
		/// </summary>
		public class Service : MarshalByRefObject, 
                               IRReader, 
                               IRPropertyWriterFactory, 
                               IRPropertyTranslator, 
                               IRDataManagementService
		{
			/// <summary>
			/// Built per instance in the constructor; its format lists point at the shared static
			/// collections, and RemotableServiceDescription hands out clones of it.
			/// </summary>
			private NVDataManagementServiceDescription _Description;

			/// <summary>
			/// Both sets receive the same single format object in the static constructor, so
			/// reading and writing accept the same version, location templates and extensions.
			/// </summary>
			static readonly ICollection<NVPersistentFormatType> _WritableFormats;
            static readonly ICollection<NVPersistentFormatType> _ReadableFormats;

			static Service()
			{
                _WritableFormats = (ICollection<NVPersistentFormatType>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatType>)));
                _ReadableFormats = (ICollection<NVPersistentFormatType>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatType>)));

                NVPersistentFormatType formatType = new NVPersistentFormatType();
                formatType.FormatName = "scod";
                formatType.FormatDescription = "SCOD file";
                formatType.SupportedVersions = (ICollection<NVPersistentFormatVersion>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatVersion>)));

                NVPersistentFormatVersion formatVersion = new NVPersistentFormatVersion();
                formatVersion.VersionId = new Identifier("1.0.0.0");
                formatVersion.Aggregates = new NVImplementationType[0];
                formatVersion.Extends = new NVImplementationType[0];
                formatVersion.StoredType = Constants.StoredType;
                formatVersion.StoredType.RequiredFields = (IList<FieldDescription>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
                // Each stored point must carry Location3D and Intensity; the optional-field list
                // below is created empty.
                formatVersion.StoredType.RequiredFields.Add(WellKnownFields.Location3DProperty);
                formatVersion.StoredType.RequiredFields.Add(WellKnownFields.IntensityProperty);
                formatVersion.StoredType.KnownOptionalFields = (IList<FieldDescription>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));

                formatVersion.LocationTemplates = (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>)));
                // CanWrite passes both these templates and the extension list below to
                // ServiceStringMatcher when it matches a location.
                formatVersion.LocationTemplates.Add("file:///**/*.*");

                formatVersion.Extensions = (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>)));
                formatVersion.Extensions.Add("scod");

                formatType.SupportedVersions.Add(formatVersion);
                _ReadableFormats.Add(formatType);
                _WritableFormats.Add(formatType);
            }

            /// <summary>
            /// uniqueId names this instance in its description; the format lists are the static
            /// ones, not copies.
            /// </summary>
            public Service(Identifier uniqueId, ConfigurationElement config)
            {
                _Description = new NVDataManagementServiceDescription();
                _Description.UniqueId = uniqueId;
                _Description.Description = "A simple codec example.";
                _Description.Implementation = Implementation;

                _Description.WritableFormats = _WritableFormats;
                _Description.ReadableFormats = _ReadableFormats;
            }

            /// <summary>
            /// The implementation this codec describes itself with, and that its containers name in
            /// their intrinsic metadata.
            /// </summary>
            internal static NVImplementationIdentifier Implementation
            {
                // Builds a new object on each get, so a caller that changes the result does not
                // affect other callers.
                get
                {
                    NVImplementationIdentifier impl = new NVImplementationIdentifier();
                    impl.ImplementationTypeName = new Identifier("SimpleCodec");
                    impl.ImplementationVersion = new Identifier("1.0.0.0");
                    return impl;
                }
            }

            /// <summary>
            /// Converts the specified URL to a file name.
            /// </summary>
            /// <param name="location">The location.</param>
            private static string UrlToFileName(Identifier location)
            {
                Uri url = new Uri(location.ToString());
                return Path.GetFullPath(url.LocalPath);
            }

            /// <summary>
            /// Determines whether we can write to the specified location.
            /// </summary>
            /// <param name="location">The location.</param>
            /// <returns>
            /// 	<c>true</c> if the specified location can be written; otherwise, <c>false</c>.
            /// </returns>
            private bool CanWrite(Identifier location)
            {
                // A null location can never be written.
                if (location == null)
                    return false;

                // Returns true as soon as any version of any listed format matches the location;
                // with no match it falls through to false.
                foreach (NVPersistentFormatType formatType in _Description.ReadableFormats)
                {
                    foreach (NVPersistentFormatVersion formatVersion in formatType.SupportedVersions)
                    {
                        if (ServiceStringMatcher.IsLocationMatch(location,
                                                                 formatVersion.LocationTemplates,
                                                                 formatVersion.Extensions))
                            return true;
                    }
                }
                return false;
            }

            #region IRReader Members

            public bool CanRead(Identifier location)
            {
                if (location == null)
                    return false;

                // The whole match against the description is handled by ServiceStringMatcher.
                return ServiceStringMatcher.IsComponentReadMatch(location, _Description);
            }

            public IRLocated Read(Identifier location, NVElementaryNamedValues hints)
            {
                if (location == null)
                    throw new DataManagementException("No location is specified");
                if (!CanRead(location))
                    throw new DataManagementException("Cannot read data at " + location);

                // Converting before the existence check means a location that is not a valid URI
                // throws here rather than returning the not-found error.
                string path = UrlToFileName(location);

                FileInfo info = new FileInfo(path);
                
                if (!info.Exists)
                    throw new DataManagementException("Cannot find data at " + location);

                // The file length must be a whole number of packed points; for a packing size of N
                // bytes, the length must be a multiple of N, and an empty file passes because 0 %
                // N is 0.
                if ((info.Length % Constants.BytePackingSize) != 0)
                    throw new DataManagementException("The file at "+location+" is not the correct format");

                // The returned container only holds the location and the resolved path.
                return new Properties3D(location, path);
            }

            #endregion

            public IRPropertyWriter CreatePropertyWriter(Identifier location)
            {
                if (location == null)
                    throw new DataManagementException("No location is specified");
                if (!CanWrite(location))
                    throw new DataManagementException("Cannot write data to " + location);

                string path = UrlToFileName(location);
                // Any existing file is deleted before the Writer is built, so it is already gone
                // if the constructor or a later write fails.
                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);

                return new Writer(location, path);
            }

            public NVRemotableServiceDescription RemotableServiceDescription
            {
                // Returns a clone, so callers cannot change this service's own description.
                get { return (NVRemotableServiceDescription)_Description.Clone(); }
            }

            /// <summary>
            /// Needs both a writable location and a source that is a property container.
            /// </summary>
            public bool CanTranslate(IRLocated located, Identifier location)
            {
                if (!CanWrite(location))
                    return false;

                // It is a property container
                IRPropertyContainer container = located as IRPropertyContainer;
                if (container == null)
                    return false;

                return CanTranslate(container);
            }

            private static bool CanTranslate(IRPropertyContainer container)
            {
                TypeInfo containerType = container.PropertyType;

                // Check for Location3D
                int index = container.PropertyType.GetIndexOfName("PointCloudEngine.Property.Location3D");
                // The source qualifies only if it has a field with this exact name and that field
                // equals the well-known Location3D description; GetIndexOfName returns -1 when the
                // name is absent, and Intensity is not checked here.
                return (index > -1) && containerType.Fields[index].Equals(WellKnownFields.Location3DProperty);
            }

            public NVRunningTranslation Translate(IRPropertyContainer source,
                                                  Identifier location,
                                                  ICollection<FieldDescription> requiredFields,
                                                  ICollection<FieldDescription> optionalFields,
                                                  NVPrimitiveNamedValues defaultValues,
                                                  NVNamedValues options)
            {
                if (location == null)
                    throw new DataManagementException("No location is specified");
                if (source == null)
                    throw new DataManagementException("No source data provided");

                // Null field collections throw the framework's null-argument exception, unlike the
                // DataManagementException used for location and source.
                if (requiredFields == null)
                    throw NullArgumentExceptionFactory.ConstructFromArgumentName("requiredFields");
                if (optionalFields == null)
                    throw NullArgumentExceptionFactory.ConstructFromArgumentName("optionalFields");

                if (!CanTranslate((IRLocated)source, location))
                    throw new DataManagementException("Cannot translate data from " + source.Location + " to " + location);

                // CreatePropertyWriter repeats the location checks and deletes any existing target
                // file before any data is copied.
                IRPropertyWriter writer = CreatePropertyWriter(location);
                writer.SetOptions(options);
                // Options are set before types; the type info that SetTypes returns becomes the
                // running translation's BuilderType.
                TypeInfo sourceType = writer.SetTypes(source.PropertyType, requiredFields, optionalFields, defaultValues);

                // This monitor is shared: the caller gets it wrapped in a LocalProgressMonitor,
                // and the background run reports progress, the result or the failure through it.
                ProgressMonitor monitor = new ProgressMonitor();

                NVRunningTranslation runningTranslation = new NVRunningTranslation();
                runningTranslation.Monitor = new LocalProgressMonitor(monitor);
                runningTranslation.BuilderType = sourceType;

                TranslateThread translationStarter = new TranslateThread(source, writer, monitor);
                // Translate returns before any data is copied; errors after this point reach the
                // caller only through the monitor.
                ThreadPool.QueueUserWorkItem(new WaitCallback(translationStarter.Run));

                return runningTranslation;
            }

            // An implementation of IRPropertyTranslator.CopyProperties()
            public NVRunningTranslation CopyProperties(IRPropertyContainer source, Identifier location)
            {
                // Copies every source field as a required field, with no optional fields, null
                // default values and empty options.
                return Translate(source, location,
                    source.PropertyType.Fields, new List<FieldDescription>(),
                    null, new NVElementaryNamedValues());
            }

            /// <summary>
            /// Holds the source, writer and monitor for one background copy; Run is the thread-pool
            /// callback and ignores its state argument.
            /// </summary>
            private class TranslateThread
            {
                private ProgressMonitor _Monitor;
                private IRPropertyContainer _Source;
                private IRPropertyWriter _Writer;

                public TranslateThread(IRPropertyContainer source, IRPropertyWriter writer, ProgressMonitor monitor)
                {
                    this._Source = source;
                    this._Writer = writer;
                    this._Monitor = monitor;
                }

                public void Run(object notUsed)
                {
                    try
                    {
                        _Monitor.SetFractionDone(0.0f);

                        // Size in bytes of one packed point of the source type.
                        int byteSize = _Source.PropertyType.GetBytePackingSize();

                        // 16 * 1024 * 5 + 4096 = 86016 bytes.
                        const int kByteBufferSize = 16 * 1024 * 5 + 4096;

                        // The buffer is rounded down to whole points: with 16-byte points it holds
                        // 86016 / 16 = 5376 points (86016 bytes), and with 20-byte points it holds
                        // 4300 points (86000 bytes).
                        int numberOfPointsInBuffer = kByteBufferSize / byteSize;
                        byte[] buffer = new byte[byteSize * numberOfPointsInBuffer];

                        // Begin must come before StreamItems and End.
                        _Writer.Begin();

                            // Read all the data from the source
                        using (PropertyStream stream = _Source.GetProperties().GetStream()) 
                        {
                            // Starting at buffer.Length makes the outer loop run at least once; it
                            // repeats only while the last fill was complete, so a short or empty
                            // fill is written and then ends the copy.
                            int numRead = buffer.Length;
                            int notUsedTimes = 0;
                            while (numRead == buffer.Length)
                            {
                                numRead = 0;
                                int remaining = buffer.Length;
                                // Stream.Read may return fewer bytes than asked for, so this keeps
                                // reading until the buffer is full or Read returns 0 at the end of
                                // the stream.
                                while (remaining > 0)
                                {
                                    int amount = stream.Read(buffer, numRead, remaining);
                                    if (amount == 0)
                                        break;

                                    remaining -= amount;
                                    numRead += amount;
                                }

                                notUsedTimes++;
                                // Every fifth chunk the fraction is set to 0.0 again; it is not
                                // raised while the copy runs.
                                if (notUsedTimes == 5)
                                {
                                    _Monitor.SetFractionDone(0.0f);
                                    notUsedTimes = 0;
                                }

                                // The count is in whole points, so bytes of a trailing partial
                                // point are not passed on; for example, 100 bytes with 16-byte
                                // points gives 6 points.
                                _Writer.StreamItems(buffer, 0, numRead / byteSize);
                            }
                        }

                        // The result of End's monitor becomes the final result reported through
                        // the shared monitor; the using block disposes End's monitor.
                        using (IVProgressMonitor monitor = _Writer.End())
                        {
                            object result = monitor.GetResult();
                            _Monitor.SetDone(result);
                        }
                    }
                    catch (CanceledException)
                    {
                        // On cancellation the shared monitor is not marked failed; the writer is
                        // cancelled, and any error from that is swallowed.
                        try
                        {
                            _Writer.Cancel();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    catch (Exception e)
                    {
                        // Other errors are reported through the monitor first, then the writer is
                        // cancelled, and errors from the cancel are swallowed.
                        _Monitor.SetFailed(e);
                        try
                        {
                            _Writer.Cancel();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    finally
                    {
                        try
                        {
                            // The writer is disposed on every path through Run, and any error from
                            // Dispose is swallowed.
                            _Writer.Dispose();
                        }
                        catch
                        {
                        }
                    }
                }

            }

        }
    }
