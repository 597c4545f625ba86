namespace SelviZa.ApiFramework.ComponentParts
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;
    using System.Globalization;
    using System.Reflection;
    using SelviZa.Exceptions;
    using SelviZa.ApiFramework.Core;

    /// <summary>
    /// A strong typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0"), DebuggerNonUserCode, Obfuscation(Exclude=true, ApplyToMembers=true)]
    internal class StringTable
    {
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;
        private static CultureInfo _debugCulture;

        internal StringTable()
        {
        }

        internal static object InternalSyncObject
        {
            get
            {
                if( object.ReferenceEquals(_internalSyncObject, null) )
                {
                    System.Threading.Interlocked.CompareExchange<Object>( ref _internalSyncObject, new Object(), null );
                }
                return _internalSyncObject;
            }
        }
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if( object.ReferenceEquals(_resourceManager, null) )
                {
                    System.Threading.Monitor.Enter( InternalSyncObject );
                    try
                    {
                        if( object.ReferenceEquals(_resourceManager, null) )
                        {
                            System.Threading.Interlocked.Exchange<ResourceManager>( ref _resourceManager, new System.Resources.ResourceManager( "SelviZa.ApiFramework.ComponentParts.StringTable", typeof( SelviZa.ApiFramework.ComponentParts.StringTable ).Assembly ) );
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit( InternalSyncObject );
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        /// Gets or sets the culture to be used when in DEBUG mode.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo CultureForDebug
        {
            get
            {
                if( object.ReferenceEquals(_debugCulture, null) )
                {
                    return new CultureInfo("");
                }
                return _debugCulture;
            }
            set
            {
                _debugCulture = value;
            }
        }

        /// <summary>
        /// Overrides the current threads CurrentUICulture property for all resource lookups using
        /// this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                if( object.ReferenceEquals(_resourceCulture, null) )
                {
                    return CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized resource of type SelviZa.Exceptions.ResourceInfoTuple.
        /// </summary>
        internal static ResourceInfoTuple ArrayTooSmall
        {
            get
            {
                return new ResourceInfoTuple( typeof(SelviZa.ApiFramework.ComponentParts.StringTable).Assembly, "StringTable", "ArrayTooSmall" );
            }
        }

        /// <summary>
        /// Looks up a localized resource of type SelviZa.Exceptions.ResourceInfoTuple.
        /// </summary>
        internal static ResourceInfoTuple EndOfStream
        {
            get
            {
                return new ResourceInfoTuple( typeof(SelviZa.ApiFramework.ComponentParts.StringTable).Assembly, "StringTable", "EndOfStream" );
            }
        }

        /// <summary>
        /// Looks up a localized resource of type SelviZa.Exceptions.ResourceInfoTuple.
        /// </summary>
        internal static ResourceInfoTuple IterationComplete
        {
            get
            {
                return new ResourceInfoTuple( typeof(SelviZa.ApiFramework.ComponentParts.StringTable).Assembly, "StringTable", "IterationComplete" );
            }
        }

        /// <summary>
        /// Looks up a localized resource of type SelviZa.Exceptions.ResourceInfoTuple.
        /// </summary>
        internal static ResourceInfoTuple NoNegativeAllowed
        {
            get
            {
                return new ResourceInfoTuple( typeof(SelviZa.ApiFramework.ComponentParts.StringTable).Assembly, "StringTable", "NoNegativeAllowed" );
            }
        }

        /// <summary>
        /// Looks up a localized resource of type SelviZa.Exceptions.ResourceInfoTuple.
        /// </summary>
        internal static ResourceInfoTuple OperationNotSupported
        {
            get
            {
                return new ResourceInfoTuple( typeof(SelviZa.ApiFramework.ComponentParts.StringTable).Assembly, "StringTable", "OperationNotSupported" );
            }
        }

        /// <summary>
        /// Gets a string for a given resource id.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="args">The arguments</param>
        /// <returns>The requested string</returns>
        internal static string Format(string resourceId, params object[] args)
        {
            return string.Format(StringTable.Culture, StringTable.ResourceManager.GetString(resourceId, StringTable.Culture), args);
        }

        /// <summary>
        /// Gets a string for a given resource id.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="args">The arguments</param>
        /// <returns>The requested string</returns>
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(StringTable.CultureForDebug, StringTable.ResourceManager.GetString(resourceId, StringTable.CultureForDebug), args);
        }

        /// <summary>
        /// Looks up a localized string similar to &apos;{0}&apos; array is too small.
        /// </summary>
        internal static string ArrayTooSmallFormat(object arg0)
        {
            return string.Format( StringTable.Culture, StringTable.ResourceManager.GetString(ArrayTooSmall.ResourceId, StringTable.Culture), arg0 );
        }

        /// <summary>
        /// Looks up a localized string similar to &apos;{0}&apos; array is too small.
        /// </summary>
        internal static string ArrayTooSmallFormat( CultureInfo overrideCulture, object arg0 )
        {
            return string.Format( overrideCulture, StringTable.ResourceManager.GetString(ArrayTooSmall.ResourceId, overrideCulture), arg0 );
        }

        /// <summary>
        /// Looks up a localized string similar to &apos;{0}&apos; array is too small.
        /// </summary>
        internal static string ArrayTooSmallFormatDebug(object arg0)
        {
            return string.Format( StringTable.CultureForDebug, StringTable.ResourceManager.GetString(ArrayTooSmall.ResourceId, StringTable.CultureForDebug), arg0 );
        }

        /// <summary>
        /// Looks up a localized string similar to Unexpected end of stream: the packing size may be smaller, a stream reader may contain less fields or a stream writer may contain more fields than specified.
        /// </summary>
        internal static string EndOfStreamFormat()
        {
            return string.Format( StringTable.Culture, StringTable.ResourceManager.GetString(EndOfStream.ResourceId, StringTable.Culture) );
        }

        /// <summary>
        /// Looks up a localized string similar to Unexpected end of stream: the packing size may be smaller, a stream reader may contain less fields or a stream writer may contain more fields than specified.
        /// </summary>
        internal static string EndOfStreamFormat( CultureInfo overrideCulture )
        {
            return string.Format( overrideCulture, StringTable.ResourceManager.GetString(EndOfStream.ResourceId, overrideCulture) );
        }

        /// <summary>
        /// Looks up a localized string similar to Unexpected end of stream: the packing size may be smaller, a stream reader may contain less fields or a stream writer may contain more fields than specified.
        /// </summary>
        internal static string EndOfStreamFormatDebug()
        {
            return string.Format( StringTable.CultureForDebug, StringTable.ResourceManager.GetString(EndOfStream.ResourceId, StringTable.CultureForDebug) );
        }

        /// <summary>
        /// Looks up a localized string similar to Iteration is complete and cannot continue.
        /// </summary>
        internal static string IterationCompleteFormat()
        {
            return string.Format( StringTable.Culture, StringTable.ResourceManager.GetString(IterationComplete.ResourceId, StringTable.Culture) );
        }

        /// <summary>
        /// Looks up a localized string similar to Iteration is complete and cannot continue.
        /// </summary>
        internal static string IterationCompleteFormat( CultureInfo overrideCulture )
        {
            return string.Format( overrideCulture, StringTable.ResourceManager.GetString(IterationComplete.ResourceId, overrideCulture) );
        }

        /// <summary>
        /// Looks up a localized string similar to Iteration is complete and cannot continue.
        /// </summary>
        internal static string IterationCompleteFormatDebug()
        {
            return string.Format( StringTable.CultureForDebug, StringTable.ResourceManager.GetString(IterationComplete.ResourceId, StringTable.CultureForDebug) );
        }

        /// <summary>
        /// Looks up a localized string similar to &apos;{0}&apos; variable cannot be negative.
        /// </summary>
        internal static string NoNegativeAllowedFormat(object arg0)
        {
            return string.Format( StringTable.Culture, StringTable.ResourceManager.GetString(NoNegativeAllowed.ResourceId, StringTable.Culture), arg0 );
        }

        /// <summary>
        /// Looks up a localized string similar to &apos;{0}&apos; variable cannot be negative.
        /// </summary>
        internal static string NoNegativeAllowedFormat( CultureInfo overrideCulture, object arg0 )
        {
            return string.Format( overrideCulture, StringTable.ResourceManager.GetString(NoNegativeAllowed.ResourceId, overrideCulture), arg0 );
        }

        /// <summary>
        /// Looks up a localized string similar to &apos;{0}&apos; variable cannot be negative.
        /// </summary>
        internal static string NoNegativeAllowedFormatDebug(object arg0)
        {
            return string.Format( StringTable.CultureForDebug, StringTable.ResourceManager.GetString(NoNegativeAllowed.ResourceId, StringTable.CultureForDebug), arg0 );
        }

        /// <summary>
        /// Looks up a localized string similar to Operation is not supported.
        /// </summary>
        internal static string OperationNotSupportedFormat()
        {
            return string.Format( StringTable.Culture, StringTable.ResourceManager.GetString(OperationNotSupported.ResourceId, StringTable.Culture) );
        }

        /// <summary>
        /// Looks up a localized string similar to Operation is not supported.
        /// </summary>
        internal static string OperationNotSupportedFormat( CultureInfo overrideCulture )
        {
            return string.Format( overrideCulture, StringTable.ResourceManager.GetString(OperationNotSupported.ResourceId, overrideCulture) );
        }

        /// <summary>
        /// Looks up a localized string similar to Operation is not supported.
        /// </summary>
        internal static string OperationNotSupportedFormatDebug()
        {
            return string.Format( StringTable.CultureForDebug, StringTable.ResourceManager.GetString(OperationNotSupported.ResourceId, StringTable.CultureForDebug) );
        }

        internal class ResourceNames
        {
            internal const string ArrayTooSmall = "ArrayTooSmall";

            internal const string EndOfStream = "EndOfStream";

            internal const string IterationComplete = "IterationComplete";

            internal const string NoNegativeAllowed = "NoNegativeAllowed";

            internal const string OperationNotSupported = "OperationNotSupported";
        }
    }
}
