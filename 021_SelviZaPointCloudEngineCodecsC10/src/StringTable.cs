namespace SelviZa.PointCloudEngine.Codecs.C10Image.StringTable
{
    using System;
    using System.Resources;
    using System.Globalization;
    using System.Threading;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [DebuggerNonUserCode()]
    [global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class StringTable
    {
        private static ResourceManager resourceMan;
        private static object syncObject;
        private static CultureInfo resourceCulture;
        private static CultureInfo debugCulture;

        /// <summary>
        ///   Initializes a new instance of the <see cref="StringTable"/> class.
        /// </summary>
        internal StringTable()
        {
        }

        /// <summary>
        ///   Gets a common synchronization object that may be used for
        ///   serializing thread-sensitive operations.
        /// </summary>
        /// <value>
        ///   A reference to an <see cref="object"/> initialized to a new instance
        ///   of the <see cref="object"/> type.
        /// </value>
        /// <remarks>
        ///   This object is used internally to synchronize the creation of the
        ///   shared <see cref="ResourceManager"/> instance.
        /// </remarks>
        internal static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(syncObject, null))
                {
                    Interlocked.CompareExchange(ref syncObject, new object(), null);
                }
                return syncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
					Monitor.Enter(InternalSyncObject);
					
					try
					{
			            if (object.ReferenceEquals(resourceMan, null))
			                Interlocked.Exchange(ref resourceMan, new ResourceManager("SelviZa.PointCloudEngine.Codecs.C10Image.StringTable.StringTable", typeof(StringTable).Assembly));
					}
					finally
					{
						Monitor.Exit(InternalSyncObject);
					}
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Gets or sets the culture info to use in debug mode.
        /// </summary>
        /// <value>
        /// The culture info to use in debug mode.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo CultureForDebug
        {
            get
            {
                if (object.ReferenceEquals(debugCulture, null))
                    return new CultureInfo("");

					return debugCulture;
            }
            set
            {
                debugCulture = value;
            }

        }

        /// <summary>
        /// Gets or sets the culture info of the language to use. If not set, the current thread's current UI culture is used.
        /// </summary>
        /// <value>
        /// The culture info of the language to use. If not set, the current thread's current UI culture is used.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                if (object.ReferenceEquals(resourceCulture, null))
                    return CultureInfo.CurrentUICulture;

				return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Reading input file failed. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEGIMAGEINPUTFILEERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEGIMAGEINPUTFILEERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEGIMAGEINPUTFILEERROR");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for the output file error (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEOUTPUTFILEERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEOUTPUTFILEERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEOUTPUTFILEERROR");
            }
        }


        /// <summary>
        ///   Tries to get the localized string for " Input format error. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEINPUTFORMATERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEINPUTFORMATERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEINPUTFORMATERROR");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Output format error. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEOUTPUTFORMATERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEOUTPUTFORMATERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEOUTPUTFORMATERROR");
            }
        }
        /// <summary>
        ///   Tries to get the localized string for " Decode1(Malloc) failed. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEDECODEERROR1"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEDECODEERROR1
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEDECODEERROR1");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Decode2(Read) failed. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEDECODEERROR2"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEDECODEERROR2
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEDECODEERROR2");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Index file write error. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEINDEXWRITEFILEERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEINDEXWRITEFILEERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEINDEXWRITEFILEERROR");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Insufficient memory (malloc failed) " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEMALLOCERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEMALLOCERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEMALLOCERROR");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Parameter error " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEPARAMETERERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEPARAMETERERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEPARAMETERERROR");
            }
        }


        /// <summary>
        ///   Tries to get the localized string for the header error (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEHEADERERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEHEADERERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEHEADERERROR");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Bayer Pattern is invalid. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEINVALIDBAYERPATTERNERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEINVALIDBAYERPATTERNERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEINVALIDBAYERPATTERNERROR");
            }
        }

        /// <summary>
        ///   Tries to get the localized string for " Unsupported RGB converterion type. " (<see cref="Exceptions.ResourceInfoTuple"/>).
        ///   <para>
        ///     The resource info will have the parent tuple with the default resource id and the current <see cref="Culture"/> as culture.
        ///   </para>
        /// </summary>
        /// <seealso cref="ResourceNames.JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR"/>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR
        {
            get
            {
                return new Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR");
            }
        }



        /// <summary>
        /// Tries to find culture neutral resource by resource id and formats it as current directory <see cref="Culture"/>.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="args">The format arguments.</param>
		internal static String Format(String resourceId, params Object[] args)
		{
			return String.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
		}

		/// <summary>
		/// Tries to find culture neutral resource by resource id and formats it as current directory <see cref="CultureForDebug"/>.
		/// </summary>
		/// <param name="resourceId">The resource id.</param>
		/// <param name="args">The format arguments.</param>
		internal static String FormatDebug(String resourceId, params Object[] args)
		{
			return String.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
		}
        /// <summary>
        /// Formats the <see cref="JPEGIMAGEINPUTFILEERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEGIMAGEINPUTFILEERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEGIMAGEINPUTFILEERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEGIMAGEINPUTFILEERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEGIMAGEINPUTFILEERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEGIMAGEINPUTFILEERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEGIMAGEINPUTFILEERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEGIMAGEINPUTFILEERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEGIMAGEINPUTFILEERROR.ResourceId, CultureForDebug));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEOUTPUTFILEERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEOUTPUTFILEERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEOUTPUTFILEERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEOUTPUTFILEERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEOUTPUTFILEERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEOUTPUTFILEERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEOUTPUTFILEERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEOUTPUTFILEERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEOUTPUTFILEERROR.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINPUTFORMATERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEINPUTFORMATERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEINPUTFORMATERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINPUTFORMATERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEINPUTFORMATERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEINPUTFORMATERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINPUTFORMATERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEINPUTFORMATERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEINPUTFORMATERROR.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEOUTPUTFORMATERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEOUTPUTFORMATERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEOUTPUTFORMATERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEOUTPUTFORMATERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEOUTPUTFORMATERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEOUTPUTFORMATERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEOUTPUTFORMATERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEOUTPUTFORMATERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEOUTPUTFORMATERROR.ResourceId, CultureForDebug));
        }
        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEDECODEERROR1"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEDECODEERROR1Format()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEDECODEERROR1.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEDECODEERROR1"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEDECODEERROR1Format(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEDECODEERROR1.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEDECODEERROR1"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEDECODEERROR1FormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEDECODEERROR1.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEDECODEERROR2"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEDECODEERROR2Format()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEDECODEERROR2.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEDECODEERROR2"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEDECODEERROR2Format(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEDECODEERROR2.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEDECODEERROR2"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEDECODEERROR2FormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEDECODEERROR2.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINDEXWRITEFILEERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEINDEXWRITEFILEERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEINDEXWRITEFILEERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINDEXWRITEFILEERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEINDEXWRITEFILEERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEINDEXWRITEFILEERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINDEXWRITEFILEERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEINDEXWRITEFILEERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEINDEXWRITEFILEERROR.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEMALLOCERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEMALLOCERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEMALLOCERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEMALLOCERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEMALLOCERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEMALLOCERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEMALLOCERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEMALLOCERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEMALLOCERROR.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEPARAMETERERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEPARAMETERERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEPARAMETERERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEPARAMETERERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEPARAMETERERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEPARAMETERERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEPARAMETERERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEPARAMETERERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEPARAMETERERROR.ResourceId, CultureForDebug));
        }



        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEHEADERERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEHEADERERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEHEADERERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEHEADERERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEHEADERERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEHEADERERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEHEADERERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEHEADERERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEHEADERERROR.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINVALIDBAYERPATTERNERROR"/> with the current <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEINVALIDBAYERPATTERNERRORFormat()
        {
            return String.Format(Culture, ResourceManager.GetString(JPEG2IMAGEINVALIDBAYERPATTERNERROR.ResourceId, Culture));
        }


        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINVALIDBAYERPATTERNERROR"/> with the specified <see cref="CultureInfo"/>.
        /// </summary>
        /// <param name="overrideCulture">The specified <see cref="CultureInfo"/>.</param>
        internal static string JPEG2IMAGEINVALIDBAYERPATTERNERRORFormat(CultureInfo overrideCulture)
        {
            return String.Format(overrideCulture, ResourceManager.GetString(JPEG2IMAGEINVALIDBAYERPATTERNERROR.ResourceId, overrideCulture));
        }

        /// <summary>
        /// Formats the <see cref="JPEG2IMAGEINVALIDBAYERPATTERNERROR"/> with the debug <see cref="StringTable.Culture">directory culture</see>.
        /// </summary>
        internal static string JPEG2IMAGEINVALIDBAYERPATTERNERRORFormatDebug()
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(JPEG2IMAGEINVALIDBAYERPATTERNERROR.ResourceId, CultureForDebug));
        }

        #region Resource names

        /// <summary>
        /// Provides access to resource names.
        /// </summary>
        internal class ResourceNames
        {
            /// <summary>
            /// The resource name of <see cref="JPEGIMAGEINPUTFILEERROR"/> (" Reading input file failed. ", culture neutral value).
            /// </summary>
			internal const string JPEGIMAGEINPUTFILEERROR = "JPEGIMAGEINPUTFILEERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEOUTPUTFILEERROR"/> (the output file error).
            /// </summary>
			internal const string JPEG2IMAGEOUTPUTFILEERROR = "JPEG2IMAGEOUTPUTFILEERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEINPUTFORMATERROR"/> (" Input format error. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEINPUTFORMATERROR = "JPEG2IMAGEINPUTFORMATERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEOUTPUTFORMATERROR"/> (" Output format error. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEOUTPUTFORMATERROR = "JPEG2IMAGEOUTPUTFORMATERROR";
			/// <summary>
            /// The resource name of <see cref="JPEG2IMAGEDECODEERROR1"/> (" Decode1(Malloc) failed. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEDECODEERROR1 = "JPEG2IMAGEDECODEERROR1";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEDECODEERROR2"/> (" Decode2(Read) failed. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEDECODEERROR2 = "JPEG2IMAGEDECODEERROR2";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEINDEXWRITEFILEERROR"/> (" Index file write error. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEINDEXWRITEFILEERROR = "JPEG2IMAGEINDEXWRITEFILEERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEMALLOCERROR"/> (" Insufficient memory (malloc failed) ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEMALLOCERROR = "JPEG2IMAGEMALLOCERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEPARAMETERERROR"/> (" Parameter error ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEPARAMETERERROR = "JPEG2IMAGEPARAMETERERROR";

            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR"/> (" Unsupported RGB converterion type. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR = "JPEG2IMAGEUNSUPPORTEDRGBCONVERTIONERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEHEADERERROR"/> (the header error).
            /// </summary>
			internal const string JPEG2IMAGEHEADERERROR = "JPEG2IMAGEHEADERERROR";
            /// <summary>
            /// The resource name of <see cref="JPEG2IMAGEINVALIDBAYERPATTERNERROR"/> (" Bayer Pattern is invalid. ", culture neutral value).
            /// </summary>
			internal const string JPEG2IMAGEINVALIDBAYERPATTERNERROR = "JPEG2IMAGEINVALIDBAYERPATTERNERROR";


            /// <summary>
            /// Initializes a new instance of the <see cref="ResourceNames"/> class.
            /// </summary>
            public ResourceNames()
            {
            }
        }
        #endregion
    }
}
