namespace SelviZa.ApiFramework
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using SelviZa.Exceptions;

    /// <summary>
    /// Provides programmatic access to localized resources for the project 'ApiFramework'. 
    /// </summary>
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [DebuggerNonUserCode]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class StringTable
    {
        private static ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static CultureInfo _resourceCulture;

        private static CultureInfo _debugCulture;

        internal StringTable()
        {
        }

        #region Properties for object synchronization

        internal static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }

                return _internalSyncObject;
            }
        }
        #endregion

        #region Properties for cultures

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("SelviZa.ApiFramework.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally
                    {
                        Monitor.Exit(InternalSyncObject);
                    }
                }

                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo CultureForDebug
        {
            get
            {
                if (object.ReferenceEquals(_debugCulture, null))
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

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                if (object.ReferenceEquals(_resourceCulture, null))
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
        #endregion
        
        #region ResourceInfoTuple properties for the project

        internal static ResourceInfoTuple AmbiguousComponentId
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "AmbiguousComponentId");
            }
        }

        internal static ResourceInfoTuple ArgumentIsNull
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ArgumentIsNull");
            }
        }

        internal static ResourceInfoTuple ArrayTooSmall
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ArrayTooSmall");
            }
        }

        internal static ResourceInfoTuple AugmentationCouldNotBeCreated
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "AugmentationCouldNotBeCreated");
            }
        }

        internal static ResourceInfoTuple BadUniformListLength
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "BadUniformListLength");
            }
        }

        internal static ResourceInfoTuple CachedTypeMismatch
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CachedTypeMismatch");
            }
        }

        internal static ResourceInfoTuple CannotConvertField
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CannotConvertField");
            }
        }

        internal static ResourceInfoTuple CannotConvertProperty
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CannotConvertProperty");
            }
        }

        internal static ResourceInfoTuple CannotConvertPropertyValue
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CannotConvertPropertyValue");
            }
        }

        internal static ResourceInfoTuple CannotConvertValue
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CannotConvertValue");
            }
        }

        internal static ResourceInfoTuple ComponentError
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ComponentError");
            }
        }

        internal static ResourceInfoTuple DeleterFailedToDelete
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "DeleterFailedToDelete");
            }
        }

        internal static ResourceInfoTuple EmptyString
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "EmptyString");
            }
        }

        internal static ResourceInfoTuple EndIndexLessThanStartIndex
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "EndIndexLessThanStartIndex");
            }
        }

        internal static ResourceInfoTuple EndOfStream
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "EndOfStream");
            }
        }

        internal static ResourceInfoTuple ExtensionCouldNotBeCreated
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ExtensionCouldNotBeCreated");
            }
        }

        internal static ResourceInfoTuple GroupCouldNotBeCreated
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "GroupCouldNotBeCreated");
            }
        }

        internal static ResourceInfoTuple IdentifierComparedToNull
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IdentifierComparedToNull");
            }
        }

        internal static ResourceInfoTuple IllegalAnyPropertyType
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IllegalAnyPropertyType");
            }
        }

        internal static ResourceInfoTuple IllegalPrimitiveNamedValuesFieldType
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IllegalPrimitiveNamedValuesFieldType");
            }
        }

        internal static ResourceInfoTuple IllegalPropertyValuesType
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IllegalPropertyValuesType");
            }
        }

        internal static ResourceInfoTuple InvalidConversion
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidConversion");
            }
        }

        internal static ResourceInfoTuple InvalidFieldInDeserialization
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidFieldInDeserialization");
            }
        }

        internal static ResourceInfoTuple InvalidFieldInSerialization
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidFieldInSerialization");
            }
        }

        internal static ResourceInfoTuple InvalidVersionField
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidVersionField");
            }
        }

        internal static ResourceInfoTuple IterationAborted
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IterationAborted");
            }
        }

        internal static ResourceInfoTuple IterationComplete
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IterationComplete");
            }
        }

        internal static ResourceInfoTuple IteratorClosed
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IteratorClosed");
            }
        }

        internal static ResourceInfoTuple ManagerAlreadyAdded
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ManagerAlreadyAdded");
            }
        }

        internal static ResourceInfoTuple MissingIVConstructor
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "MissingIVConstructor");
            }
        }

        internal static ResourceInfoTuple MoveNextNotDone
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "MoveNextNotDone");
            }
        }

        internal static ResourceInfoTuple NameExists
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NameExists");
            }
        }

        internal static ResourceInfoTuple NativeFactoryError
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NativeFactoryError");
            }
        }

        internal static ResourceInfoTuple NoComponentContext
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoComponentContext");
            }
        }

        internal static ResourceInfoTuple NoComponentForExtension
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoComponentForExtension");
            }
        }

        internal static ResourceInfoTuple NoComponentForGroup
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoComponentForGroup");
            }
        }

        internal static ResourceInfoTuple NoComponentForOpen
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoComponentForOpen");
            }
        }

        internal static ResourceInfoTuple NoComponentForQuery
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoComponentForQuery");
            }
        }

        internal static ResourceInfoTuple NoComponentForSave
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoComponentForSave");
            }
        }

        internal static ResourceInfoTuple NoFieldWithIndex
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoFieldWithIndex");
            }
        }

        internal static ResourceInfoTuple NoFieldWithName
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoFieldWithName");
            }
        }

        internal static ResourceInfoTuple NoMoreData
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoMoreData");
            }
        }

        internal static ResourceInfoTuple NoNegativeAllowed
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoNegativeAllowed");
            }
        }

        internal static ResourceInfoTuple NoNullAnyProperty
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoNullAnyProperty");
            }
        }

        internal static ResourceInfoTuple NoNullType
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoNullType");
            }
        }

        internal static ResourceInfoTuple NoNullTypeInCtor
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoNullTypeInCtor");
            }
        }

        internal static ResourceInfoTuple NoNullTypeToClone
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoNullTypeToClone");
            }
        }

        internal static ResourceInfoTuple NotAlignedPropertyStreamRead
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotAlignedPropertyStreamRead");
            }
        }

        internal static ResourceInfoTuple NotAnEscapedIdentifier
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotAnEscapedIdentifier");
            }
        }

        internal static ResourceInfoTuple NotAPrimitiveValuesList
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotAPrimitiveValuesList");
            }
        }

        internal static ResourceInfoTuple NotExtendable
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotExtendable");
            }
        }

        internal static ResourceInfoTuple NotTypeInfoTemplate
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotTypeInfoTemplate");
            }
        }

        internal static ResourceInfoTuple NotTypeInfoTemplateName
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotTypeInfoTemplateName");
            }
        }

        internal static ResourceInfoTuple NotTypeName
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotTypeName");
            }
        }

        internal static ResourceInfoTuple NotValuesType
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotValuesType");
            }
        }

        internal static ResourceInfoTuple NotValuesTypeToClone
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotValuesTypeToClone");
            }
        }

        internal static ResourceInfoTuple NoTypeForTypeInfo
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoTypeForTypeInfo");
            }
        }

        internal static ResourceInfoTuple NoTypeForValueTypeInterfaceTypeInfo
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoTypeForValueTypeInterfaceTypeInfo");
            }
        }

        internal static ResourceInfoTuple NoTypeInfoForName
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NoTypeInfoForName");
            }
        }

        internal static ResourceInfoTuple ObjectClosed
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ObjectClosed");
            }
        }

        internal static ResourceInfoTuple OffsetMustBeWithnFields
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "OffsetMustBeWithnFields");
            }
        }

        internal static ResourceInfoTuple ProcessCanceled
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ProcessCanceled");
            }
        }

        internal static ResourceInfoTuple ProcessFailed
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ProcessFailed");
            }
        }

        internal static ResourceInfoTuple QueryCouldNotBeCreated
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "QueryCouldNotBeCreated");
            }
        }

        internal static ResourceInfoTuple ReaderFailedToRead
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ReaderFailedToRead");
            }
        }

        internal static ResourceInfoTuple ReadonlyCollection
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ReadonlyCollection");
            }
        }

        internal static ResourceInfoTuple ResultAlreadySet
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ResultAlreadySet");
            }
        }

        internal static ResourceInfoTuple StreamTerminated
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "StreamTerminated");
            }
        }

        internal static ResourceInfoTuple TooFewManagers
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TooFewManagers");
            }
        }

        internal static ResourceInfoTuple TranslatorFailedToTranslate
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TranslatorFailedToTranslate");
            }
        }

        internal static ResourceInfoTuple TypeHasNoIVTypeInfo
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeHasNoIVTypeInfo");
            }
        }

        internal static ResourceInfoTuple TypeHasNoTypeInfo
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeHasNoTypeInfo");
            }
        }

        internal static ResourceInfoTuple TypeInfoMustHaveFields
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeInfoMustHaveFields");
            }
        }

        internal static ResourceInfoTuple TypeMustBeNamedValues
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeMustBeNamedValues");
            }
        }

        internal static ResourceInfoTuple TypeMustBePrimitiveNamedValues
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeMustBePrimitiveNamedValues");
            }
        }

        internal static ResourceInfoTuple TypeNotCompletePropertyType
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeNotCompletePropertyType");
            }
        }

        internal static ResourceInfoTuple TypeNotIVImpl
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeNotIVImpl");
            }
        }

        internal static ResourceInfoTuple TypeNotPrimitiveNamedValues
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeNotPrimitiveNamedValues");
            }
        }

        internal static ResourceInfoTuple TypeTypeInfoMismatch
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeTypeInfoMismatch");
            }
        }

        internal static ResourceInfoTuple TypeTypeNameMismatch
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "TypeTypeNameMismatch");
            }
        }

        internal static ResourceInfoTuple WriterFailedToWrite
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "WriterFailedToWrite");
            }
        }
        #endregion

        #region Methods for obtaining correctly formatted versions of specified resources

        /// <summary>
        /// Formats the specified resource in the current UI language with the specified arguments.
        /// </summary>
        internal static string Format(string resourceId, params object[] args)
        {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }
        
        /// <summary>
        /// Formats the specified resource in the language set by the 'CultureForDebug' static property with the specified arguments.
        /// </summary>
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
        
        internal static string AmbiguousComponentIdFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(AmbiguousComponentId.ResourceId, Culture), arg0);
        }

        internal static string AmbiguousComponentIdFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(AmbiguousComponentId.ResourceId, overrideCulture), arg0);
        }

        internal static string AmbiguousComponentIdFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(AmbiguousComponentId.ResourceId, CultureForDebug), arg0);
        }

        internal static string ArgumentIsNullFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ArgumentIsNull.ResourceId, Culture), arg0);
        }

        internal static string ArgumentIsNullFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ArgumentIsNull.ResourceId, overrideCulture), arg0);
        }

        internal static string ArgumentIsNullFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ArgumentIsNull.ResourceId, CultureForDebug), arg0);
        }

        internal static string ArrayTooSmallFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ArrayTooSmall.ResourceId, Culture), arg0);
        }

        internal static string ArrayTooSmallFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ArrayTooSmall.ResourceId, overrideCulture), arg0);
        }

        internal static string ArrayTooSmallFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ArrayTooSmall.ResourceId, CultureForDebug), arg0);
        }

        internal static string AugmentationCouldNotBeCreatedFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(AugmentationCouldNotBeCreated.ResourceId, Culture), arg0);
        }

        internal static string AugmentationCouldNotBeCreatedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(AugmentationCouldNotBeCreated.ResourceId, overrideCulture), arg0);
        }

        internal static string AugmentationCouldNotBeCreatedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(AugmentationCouldNotBeCreated.ResourceId, CultureForDebug), arg0);
        }

        internal static string BadUniformListLengthFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(BadUniformListLength.ResourceId, Culture));
        }

        internal static string BadUniformListLengthFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(BadUniformListLength.ResourceId, overrideCulture));
        }

        internal static string BadUniformListLengthFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(BadUniformListLength.ResourceId, CultureForDebug));
        }

        internal static string CachedTypeMismatchFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(CachedTypeMismatch.ResourceId, Culture));
        }

        internal static string CachedTypeMismatchFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CachedTypeMismatch.ResourceId, overrideCulture));
        }

        internal static string CachedTypeMismatchFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CachedTypeMismatch.ResourceId, CultureForDebug));
        }

        internal static string CannotConvertFieldFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(CannotConvertField.ResourceId, Culture));
        }

        internal static string CannotConvertFieldFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CannotConvertField.ResourceId, overrideCulture));
        }

        internal static string CannotConvertFieldFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CannotConvertField.ResourceId, CultureForDebug));
        }

        internal static string CannotConvertPropertyFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(CannotConvertProperty.ResourceId, Culture));
        }

        internal static string CannotConvertPropertyFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CannotConvertProperty.ResourceId, overrideCulture));
        }

        internal static string CannotConvertPropertyFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CannotConvertProperty.ResourceId, CultureForDebug));
        }

        internal static string CannotConvertPropertyValueFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(CannotConvertPropertyValue.ResourceId, Culture));
        }

        internal static string CannotConvertPropertyValueFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CannotConvertPropertyValue.ResourceId, overrideCulture));
        }

        internal static string CannotConvertPropertyValueFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CannotConvertPropertyValue.ResourceId, CultureForDebug));
        }

        internal static string CannotConvertValueFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(CannotConvertValue.ResourceId, Culture));
        }

        internal static string CannotConvertValueFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CannotConvertValue.ResourceId, overrideCulture));
        }

        internal static string CannotConvertValueFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CannotConvertValue.ResourceId, CultureForDebug));
        }

        internal static string ComponentErrorFormat(object arg0, object arg1)
        {
            return string.Format(Culture, ResourceManager.GetString(ComponentError.ResourceId, Culture), arg0, arg1);
        }

        internal static string ComponentErrorFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ComponentError.ResourceId, overrideCulture), arg0, arg1);
        }

        internal static string ComponentErrorFormatDebug(object arg0, object arg1)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ComponentError.ResourceId, CultureForDebug), arg0, arg1);
        }

        internal static string DeleterFailedToDeleteFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(DeleterFailedToDelete.ResourceId, Culture), arg0);
        }

        internal static string DeleterFailedToDeleteFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(DeleterFailedToDelete.ResourceId, overrideCulture), arg0);
        }

        internal static string DeleterFailedToDeleteFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(DeleterFailedToDelete.ResourceId, CultureForDebug), arg0);
        }

        internal static string EmptyStringFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(EmptyString.ResourceId, Culture));
        }

        internal static string EmptyStringFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(EmptyString.ResourceId, overrideCulture));
        }

        internal static string EmptyStringFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(EmptyString.ResourceId, CultureForDebug));
        }

        internal static string EndIndexLessThanStartIndexFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(EndIndexLessThanStartIndex.ResourceId, Culture));
        }

        internal static string EndIndexLessThanStartIndexFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(EndIndexLessThanStartIndex.ResourceId, overrideCulture));
        }

        internal static string EndIndexLessThanStartIndexFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(EndIndexLessThanStartIndex.ResourceId, CultureForDebug));
        }

        internal static string EndOfStreamFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(EndOfStream.ResourceId, Culture));
        }

        internal static string EndOfStreamFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(EndOfStream.ResourceId, overrideCulture));
        }

        internal static string EndOfStreamFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(EndOfStream.ResourceId, CultureForDebug));
        }

        internal static string ExtensionCouldNotBeCreatedFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ExtensionCouldNotBeCreated.ResourceId, Culture), arg0);
        }

        internal static string ExtensionCouldNotBeCreatedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ExtensionCouldNotBeCreated.ResourceId, overrideCulture), arg0);
        }

        internal static string ExtensionCouldNotBeCreatedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ExtensionCouldNotBeCreated.ResourceId, CultureForDebug), arg0);
        }

        internal static string GroupCouldNotBeCreatedFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(GroupCouldNotBeCreated.ResourceId, Culture), arg0);
        }

        internal static string GroupCouldNotBeCreatedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(GroupCouldNotBeCreated.ResourceId, overrideCulture), arg0);
        }

        internal static string GroupCouldNotBeCreatedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(GroupCouldNotBeCreated.ResourceId, CultureForDebug), arg0);
        }

        internal static string IdentifierComparedToNullFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IdentifierComparedToNull.ResourceId, Culture));
        }

        internal static string IdentifierComparedToNullFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IdentifierComparedToNull.ResourceId, overrideCulture));
        }

        internal static string IdentifierComparedToNullFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IdentifierComparedToNull.ResourceId, CultureForDebug));
        }

        internal static string IllegalAnyPropertyTypeFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalAnyPropertyType.ResourceId, Culture), arg0);
        }

        internal static string IllegalAnyPropertyTypeFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalAnyPropertyType.ResourceId, overrideCulture), arg0);
        }

        internal static string IllegalAnyPropertyTypeFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalAnyPropertyType.ResourceId, CultureForDebug), arg0);
        }

        internal static string IllegalPrimitiveNamedValuesFieldTypeFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalPrimitiveNamedValuesFieldType.ResourceId, Culture), arg0);
        }

        internal static string IllegalPrimitiveNamedValuesFieldTypeFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalPrimitiveNamedValuesFieldType.ResourceId, overrideCulture), arg0);
        }

        internal static string IllegalPrimitiveNamedValuesFieldTypeFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalPrimitiveNamedValuesFieldType.ResourceId, CultureForDebug), arg0);
        }

        internal static string IllegalPropertyValuesTypeFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalPropertyValuesType.ResourceId, Culture), arg0);
        }

        internal static string IllegalPropertyValuesTypeFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalPropertyValuesType.ResourceId, overrideCulture), arg0);
        }

        internal static string IllegalPropertyValuesTypeFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalPropertyValuesType.ResourceId, CultureForDebug), arg0);
        }

        internal static string InvalidConversionFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidConversion.ResourceId, Culture));
        }

        internal static string InvalidConversionFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidConversion.ResourceId, overrideCulture));
        }

        internal static string InvalidConversionFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidConversion.ResourceId, CultureForDebug));
        }

        internal static string InvalidFieldInDeserializationFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidFieldInDeserialization.ResourceId, Culture));
        }

        internal static string InvalidFieldInDeserializationFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidFieldInDeserialization.ResourceId, overrideCulture));
        }

        internal static string InvalidFieldInDeserializationFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidFieldInDeserialization.ResourceId, CultureForDebug));
        }

        internal static string InvalidFieldInSerializationFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidFieldInSerialization.ResourceId, Culture));
        }

        internal static string InvalidFieldInSerializationFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidFieldInSerialization.ResourceId, overrideCulture));
        }

        internal static string InvalidFieldInSerializationFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidFieldInSerialization.ResourceId, CultureForDebug));
        }

        internal static string InvalidVersionFieldFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidVersionField.ResourceId, Culture), arg0);
        }

        internal static string InvalidVersionFieldFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidVersionField.ResourceId, overrideCulture), arg0);
        }

        internal static string InvalidVersionFieldFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidVersionField.ResourceId, CultureForDebug), arg0);
        }

        internal static string IterationAbortedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IterationAborted.ResourceId, Culture));
        }

        internal static string IterationAbortedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IterationAborted.ResourceId, overrideCulture));
        }

        internal static string IterationAbortedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IterationAborted.ResourceId, CultureForDebug));
        }

        internal static string IterationCompleteFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IterationComplete.ResourceId, Culture));
        }

        internal static string IterationCompleteFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IterationComplete.ResourceId, overrideCulture));
        }

        internal static string IterationCompleteFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IterationComplete.ResourceId, CultureForDebug));
        }

        internal static string IteratorClosedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IteratorClosed.ResourceId, Culture));
        }

        internal static string IteratorClosedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IteratorClosed.ResourceId, overrideCulture));
        }

        internal static string IteratorClosedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IteratorClosed.ResourceId, CultureForDebug));
        }

        internal static string ManagerAlreadyAddedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ManagerAlreadyAdded.ResourceId, Culture));
        }

        internal static string ManagerAlreadyAddedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ManagerAlreadyAdded.ResourceId, overrideCulture));
        }

        internal static string ManagerAlreadyAddedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ManagerAlreadyAdded.ResourceId, CultureForDebug));
        }

        internal static string MissingIVConstructorFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(MissingIVConstructor.ResourceId, Culture), arg0);
        }

        internal static string MissingIVConstructorFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(MissingIVConstructor.ResourceId, overrideCulture), arg0);
        }

        internal static string MissingIVConstructorFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(MissingIVConstructor.ResourceId, CultureForDebug), arg0);
        }

        internal static string MoveNextNotDoneFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(MoveNextNotDone.ResourceId, Culture));
        }

        internal static string MoveNextNotDoneFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(MoveNextNotDone.ResourceId, overrideCulture));
        }

        internal static string MoveNextNotDoneFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(MoveNextNotDone.ResourceId, CultureForDebug));
        }

        internal static string NameExistsFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NameExists.ResourceId, Culture), arg0);
        }

        internal static string NameExistsFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NameExists.ResourceId, overrideCulture), arg0);
        }

        internal static string NameExistsFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NameExists.ResourceId, CultureForDebug), arg0);
        }

        internal static string NativeFactoryErrorFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NativeFactoryError.ResourceId, Culture), arg0);
        }

        internal static string NativeFactoryErrorFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NativeFactoryError.ResourceId, overrideCulture), arg0);
        }

        internal static string NativeFactoryErrorFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NativeFactoryError.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoComponentContextFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoComponentContext.ResourceId, Culture));
        }

        internal static string NoComponentContextFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoComponentContext.ResourceId, overrideCulture));
        }

        internal static string NoComponentContextFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoComponentContext.ResourceId, CultureForDebug));
        }

        internal static string NoComponentForExtensionFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoComponentForExtension.ResourceId, Culture));
        }

        internal static string NoComponentForExtensionFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoComponentForExtension.ResourceId, overrideCulture));
        }

        internal static string NoComponentForExtensionFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoComponentForExtension.ResourceId, CultureForDebug));
        }

        internal static string NoComponentForGroupFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoComponentForGroup.ResourceId, Culture));
        }

        internal static string NoComponentForGroupFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoComponentForGroup.ResourceId, overrideCulture));
        }

        internal static string NoComponentForGroupFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoComponentForGroup.ResourceId, CultureForDebug));
        }

        internal static string NoComponentForOpenFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoComponentForOpen.ResourceId, Culture), arg0);
        }

        internal static string NoComponentForOpenFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoComponentForOpen.ResourceId, overrideCulture), arg0);
        }

        internal static string NoComponentForOpenFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoComponentForOpen.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoComponentForQueryFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoComponentForQuery.ResourceId, Culture));
        }

        internal static string NoComponentForQueryFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoComponentForQuery.ResourceId, overrideCulture));
        }

        internal static string NoComponentForQueryFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoComponentForQuery.ResourceId, CultureForDebug));
        }

        internal static string NoComponentForSaveFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoComponentForSave.ResourceId, Culture));
        }

        internal static string NoComponentForSaveFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoComponentForSave.ResourceId, overrideCulture));
        }

        internal static string NoComponentForSaveFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoComponentForSave.ResourceId, CultureForDebug));
        }

        internal static string NoFieldWithIndexFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoFieldWithIndex.ResourceId, Culture), arg0);
        }

        internal static string NoFieldWithIndexFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoFieldWithIndex.ResourceId, overrideCulture), arg0);
        }

        internal static string NoFieldWithIndexFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoFieldWithIndex.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoFieldWithNameFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoFieldWithName.ResourceId, Culture), arg0);
        }

        internal static string NoFieldWithNameFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoFieldWithName.ResourceId, overrideCulture), arg0);
        }

        internal static string NoFieldWithNameFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoFieldWithName.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoMoreDataFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoMoreData.ResourceId, Culture));
        }

        internal static string NoMoreDataFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoMoreData.ResourceId, overrideCulture));
        }

        internal static string NoMoreDataFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoMoreData.ResourceId, CultureForDebug));
        }

        internal static string NoNegativeAllowedFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoNegativeAllowed.ResourceId, Culture), arg0);
        }

        internal static string NoNegativeAllowedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoNegativeAllowed.ResourceId, overrideCulture), arg0);
        }

        internal static string NoNegativeAllowedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoNegativeAllowed.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoNullAnyPropertyFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoNullAnyProperty.ResourceId, Culture));
        }

        internal static string NoNullAnyPropertyFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoNullAnyProperty.ResourceId, overrideCulture));
        }

        internal static string NoNullAnyPropertyFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoNullAnyProperty.ResourceId, CultureForDebug));
        }

        internal static string NoNullTypeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoNullType.ResourceId, Culture));
        }

        internal static string NoNullTypeFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoNullType.ResourceId, overrideCulture));
        }

        internal static string NoNullTypeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoNullType.ResourceId, CultureForDebug));
        }

        internal static string NoNullTypeInCtorFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoNullTypeInCtor.ResourceId, Culture));
        }

        internal static string NoNullTypeInCtorFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoNullTypeInCtor.ResourceId, overrideCulture));
        }

        internal static string NoNullTypeInCtorFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoNullTypeInCtor.ResourceId, CultureForDebug));
        }

        internal static string NoNullTypeToCloneFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoNullTypeToClone.ResourceId, Culture));
        }

        internal static string NoNullTypeToCloneFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoNullTypeToClone.ResourceId, overrideCulture));
        }

        internal static string NoNullTypeToCloneFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoNullTypeToClone.ResourceId, CultureForDebug));
        }

        internal static string NotAlignedPropertyStreamReadFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NotAlignedPropertyStreamRead.ResourceId, Culture));
        }

        internal static string NotAlignedPropertyStreamReadFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotAlignedPropertyStreamRead.ResourceId, overrideCulture));
        }

        internal static string NotAlignedPropertyStreamReadFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotAlignedPropertyStreamRead.ResourceId, CultureForDebug));
        }

        internal static string NotAnEscapedIdentifierFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotAnEscapedIdentifier.ResourceId, Culture), arg0);
        }

        internal static string NotAnEscapedIdentifierFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotAnEscapedIdentifier.ResourceId, overrideCulture), arg0);
        }

        internal static string NotAnEscapedIdentifierFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotAnEscapedIdentifier.ResourceId, CultureForDebug), arg0);
        }

        internal static string NotAPrimitiveValuesListFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotAPrimitiveValuesList.ResourceId, Culture), arg0);
        }

        internal static string NotAPrimitiveValuesListFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotAPrimitiveValuesList.ResourceId, overrideCulture), arg0);
        }

        internal static string NotAPrimitiveValuesListFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotAPrimitiveValuesList.ResourceId, CultureForDebug), arg0);
        }

        internal static string NotExtendableFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NotExtendable.ResourceId, Culture));
        }

        internal static string NotExtendableFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotExtendable.ResourceId, overrideCulture));
        }

        internal static string NotExtendableFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotExtendable.ResourceId, CultureForDebug));
        }

        internal static string NotTypeInfoTemplateFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotTypeInfoTemplate.ResourceId, Culture), arg0);
        }

        internal static string NotTypeInfoTemplateFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotTypeInfoTemplate.ResourceId, overrideCulture), arg0);
        }

        internal static string NotTypeInfoTemplateFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotTypeInfoTemplate.ResourceId, CultureForDebug), arg0);
        }

        internal static string NotTypeInfoTemplateNameFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotTypeInfoTemplateName.ResourceId, Culture), arg0);
        }

        internal static string NotTypeInfoTemplateNameFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotTypeInfoTemplateName.ResourceId, overrideCulture), arg0);
        }

        internal static string NotTypeInfoTemplateNameFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotTypeInfoTemplateName.ResourceId, CultureForDebug), arg0);
        }

        internal static string NotTypeNameFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotTypeName.ResourceId, Culture), arg0);
        }

        internal static string NotTypeNameFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotTypeName.ResourceId, overrideCulture), arg0);
        }

        internal static string NotTypeNameFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotTypeName.ResourceId, CultureForDebug), arg0);
        }

        internal static string NotValuesTypeFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotValuesType.ResourceId, Culture), arg0);
        }

        internal static string NotValuesTypeFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotValuesType.ResourceId, overrideCulture), arg0);
        }

        internal static string NotValuesTypeFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotValuesType.ResourceId, CultureForDebug), arg0);
        }

        internal static string NotValuesTypeToCloneFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NotValuesTypeToClone.ResourceId, Culture));
        }

        internal static string NotValuesTypeToCloneFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotValuesTypeToClone.ResourceId, overrideCulture));
        }

        internal static string NotValuesTypeToCloneFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotValuesTypeToClone.ResourceId, CultureForDebug));
        }

        internal static string NoTypeForTypeInfoFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoTypeForTypeInfo.ResourceId, Culture), arg0);
        }

        internal static string NoTypeForTypeInfoFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoTypeForTypeInfo.ResourceId, overrideCulture), arg0);
        }

        internal static string NoTypeForTypeInfoFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoTypeForTypeInfo.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoTypeForValueTypeInterfaceTypeInfoFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoTypeForValueTypeInterfaceTypeInfo.ResourceId, Culture), arg0);
        }

        internal static string NoTypeForValueTypeInterfaceTypeInfoFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoTypeForValueTypeInterfaceTypeInfo.ResourceId, overrideCulture), arg0);
        }

        internal static string NoTypeForValueTypeInterfaceTypeInfoFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoTypeForValueTypeInterfaceTypeInfo.ResourceId, CultureForDebug), arg0);
        }

        internal static string NoTypeInfoForNameFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoTypeInfoForName.ResourceId, Culture), arg0);
        }

        internal static string NoTypeInfoForNameFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoTypeInfoForName.ResourceId, overrideCulture), arg0);
        }

        internal static string NoTypeInfoForNameFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoTypeInfoForName.ResourceId, CultureForDebug), arg0);
        }

        internal static string ObjectClosedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ObjectClosed.ResourceId, Culture));
        }

        internal static string ObjectClosedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ObjectClosed.ResourceId, overrideCulture));
        }

        internal static string ObjectClosedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ObjectClosed.ResourceId, CultureForDebug));
        }

        internal static string OffsetMustBeWithnFieldsFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(OffsetMustBeWithnFields.ResourceId, Culture));
        }

        internal static string OffsetMustBeWithnFieldsFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(OffsetMustBeWithnFields.ResourceId, overrideCulture));
        }

        internal static string OffsetMustBeWithnFieldsFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(OffsetMustBeWithnFields.ResourceId, CultureForDebug));
        }

        internal static string ProcessCanceledFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ProcessCanceled.ResourceId, Culture));
        }

        internal static string ProcessCanceledFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ProcessCanceled.ResourceId, overrideCulture));
        }

        internal static string ProcessCanceledFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ProcessCanceled.ResourceId, CultureForDebug));
        }

        internal static string ProcessFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ProcessFailed.ResourceId, Culture));
        }

        internal static string ProcessFailedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ProcessFailed.ResourceId, overrideCulture));
        }

        internal static string ProcessFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ProcessFailed.ResourceId, CultureForDebug));
        }

        internal static string QueryCouldNotBeCreatedFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(QueryCouldNotBeCreated.ResourceId, Culture), arg0);
        }

        internal static string QueryCouldNotBeCreatedFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(QueryCouldNotBeCreated.ResourceId, overrideCulture), arg0);
        }

        internal static string QueryCouldNotBeCreatedFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(QueryCouldNotBeCreated.ResourceId, CultureForDebug), arg0);
        }

        internal static string ReaderFailedToReadFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ReaderFailedToRead.ResourceId, Culture), arg0);
        }

        internal static string ReaderFailedToReadFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ReaderFailedToRead.ResourceId, overrideCulture), arg0);
        }

        internal static string ReaderFailedToReadFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ReaderFailedToRead.ResourceId, CultureForDebug), arg0);
        }

        internal static string ReadonlyCollectionFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ReadonlyCollection.ResourceId, Culture));
        }

        internal static string ReadonlyCollectionFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ReadonlyCollection.ResourceId, overrideCulture));
        }

        internal static string ReadonlyCollectionFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ReadonlyCollection.ResourceId, CultureForDebug));
        }

        internal static string ResultAlreadySetFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ResultAlreadySet.ResourceId, Culture));
        }

        internal static string ResultAlreadySetFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ResultAlreadySet.ResourceId, overrideCulture));
        }

        internal static string ResultAlreadySetFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ResultAlreadySet.ResourceId, CultureForDebug));
        }

        internal static string StreamTerminatedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(StreamTerminated.ResourceId, Culture));
        }

        internal static string StreamTerminatedFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(StreamTerminated.ResourceId, overrideCulture));
        }

        internal static string StreamTerminatedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(StreamTerminated.ResourceId, CultureForDebug));
        }

        internal static string TooFewManagersFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(TooFewManagers.ResourceId, Culture));
        }

        internal static string TooFewManagersFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TooFewManagers.ResourceId, overrideCulture));
        }

        internal static string TooFewManagersFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TooFewManagers.ResourceId, CultureForDebug));
        }

        internal static string TranslatorFailedToTranslateFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TranslatorFailedToTranslate.ResourceId, Culture), arg0);
        }

        internal static string TranslatorFailedToTranslateFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TranslatorFailedToTranslate.ResourceId, overrideCulture), arg0);
        }

        internal static string TranslatorFailedToTranslateFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TranslatorFailedToTranslate.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeHasNoIVTypeInfoFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeHasNoIVTypeInfo.ResourceId, Culture), arg0);
        }

        internal static string TypeHasNoIVTypeInfoFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeHasNoIVTypeInfo.ResourceId, overrideCulture), arg0);
        }

        internal static string TypeHasNoIVTypeInfoFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeHasNoIVTypeInfo.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeHasNoTypeInfoFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeHasNoTypeInfo.ResourceId, Culture), arg0);
        }

        internal static string TypeHasNoTypeInfoFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeHasNoTypeInfo.ResourceId, overrideCulture), arg0);
        }

        internal static string TypeHasNoTypeInfoFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeHasNoTypeInfo.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeInfoMustHaveFieldsFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeInfoMustHaveFields.ResourceId, Culture), arg0);
        }

        internal static string TypeInfoMustHaveFieldsFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeInfoMustHaveFields.ResourceId, overrideCulture), arg0);
        }

        internal static string TypeInfoMustHaveFieldsFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeInfoMustHaveFields.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeMustBeNamedValuesFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeMustBeNamedValues.ResourceId, Culture), arg0);
        }

        internal static string TypeMustBeNamedValuesFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeMustBeNamedValues.ResourceId, overrideCulture), arg0);
        }

        internal static string TypeMustBeNamedValuesFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeMustBeNamedValues.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeMustBePrimitiveNamedValuesFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeMustBePrimitiveNamedValues.ResourceId, Culture), arg0);
        }

        internal static string TypeMustBePrimitiveNamedValuesFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeMustBePrimitiveNamedValues.ResourceId, overrideCulture), arg0);
        }

        internal static string TypeMustBePrimitiveNamedValuesFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeMustBePrimitiveNamedValues.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeNotCompletePropertyTypeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(TypeNotCompletePropertyType.ResourceId, Culture));
        }

        internal static string TypeNotCompletePropertyTypeFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeNotCompletePropertyType.ResourceId, overrideCulture));
        }

        internal static string TypeNotCompletePropertyTypeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeNotCompletePropertyType.ResourceId, CultureForDebug));
        }

        internal static string TypeNotIVImplFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeNotIVImpl.ResourceId, Culture), arg0);
        }

        internal static string TypeNotIVImplFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeNotIVImpl.ResourceId, overrideCulture), arg0);
        }

        internal static string TypeNotIVImplFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeNotIVImpl.ResourceId, CultureForDebug), arg0);
        }

        internal static string TypeNotPrimitiveNamedValuesFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(TypeNotPrimitiveNamedValues.ResourceId, Culture));
        }

        internal static string TypeNotPrimitiveNamedValuesFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeNotPrimitiveNamedValues.ResourceId, overrideCulture));
        }

        internal static string TypeNotPrimitiveNamedValuesFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeNotPrimitiveNamedValues.ResourceId, CultureForDebug));
        }

        internal static string TypeTypeInfoMismatchFormat(object arg0, object arg1)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeTypeInfoMismatch.ResourceId, Culture), arg0, arg1);
        }

        internal static string TypeTypeInfoMismatchFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeTypeInfoMismatch.ResourceId, overrideCulture), arg0, arg1);
        }

        internal static string TypeTypeInfoMismatchFormatDebug(object arg0, object arg1)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeTypeInfoMismatch.ResourceId, CultureForDebug), arg0, arg1);
        }

        internal static string TypeTypeNameMismatchFormat(object arg0, object arg1)
        {
            return string.Format(Culture, ResourceManager.GetString(TypeTypeNameMismatch.ResourceId, Culture), arg0, arg1);
        }

        internal static string TypeTypeNameMismatchFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(TypeTypeNameMismatch.ResourceId, overrideCulture), arg0, arg1);
        }

        internal static string TypeTypeNameMismatchFormatDebug(object arg0, object arg1)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(TypeTypeNameMismatch.ResourceId, CultureForDebug), arg0, arg1);
        }

        internal static string WriterFailedToWriteFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(WriterFailedToWrite.ResourceId, Culture), arg0);
        }

        internal static string WriterFailedToWriteFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(WriterFailedToWrite.ResourceId, overrideCulture), arg0);
        }

        internal static string WriterFailedToWriteFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(WriterFailedToWrite.ResourceId, CultureForDebug), arg0);
        }
        #endregion

        #region Standard class for resource keys
        /// <summary>
        /// This class is used to hold the resource names.
        /// </summary>
        internal class ResourceNames
        {
            internal const string AmbiguousComponentId = "AmbiguousComponentId";

            internal const string ArgumentIsNull = "ArgumentIsNull";

            internal const string ArrayTooSmall = "ArrayTooSmall";

            internal const string AugmentationCouldNotBeCreated = "AugmentationCouldNotBeCreated";

            internal const string BadUniformListLength = "BadUniformListLength";

            internal const string CachedTypeMismatch = "CachedTypeMismatch";

            internal const string CannotConvertField = "CannotConvertField";

            internal const string CannotConvertProperty = "CannotConvertProperty";

            internal const string CannotConvertPropertyValue = "CannotConvertPropertyValue";

            internal const string CannotConvertValue = "CannotConvertValue";

            internal const string ComponentError = "ComponentError";

            internal const string DeleterFailedToDelete = "DeleterFailedToDelete";

            internal const string EmptyString = "EmptyString";

            internal const string EndIndexLessThanStartIndex = "EndIndexLessThanStartIndex";

            internal const string EndOfStream = "EndOfStream";

            internal const string ExtensionCouldNotBeCreated = "ExtensionCouldNotBeCreated";

            internal const string GroupCouldNotBeCreated = "GroupCouldNotBeCreated";

            internal const string IdentifierComparedToNull = "IdentifierComparedToNull";

            internal const string IllegalAnyPropertyType = "IllegalAnyPropertyType";

            internal const string IllegalPrimitiveNamedValuesFieldType = "IllegalPrimitiveNamedValuesFieldType";

            internal const string IllegalPropertyValuesType = "IllegalPropertyValuesType";

            internal const string InvalidConversion = "InvalidConversion";

            internal const string InvalidFieldInDeserialization = "InvalidFieldInDeserialization";

            internal const string InvalidFieldInSerialization = "InvalidFieldInSerialization";

            internal const string InvalidVersionField = "InvalidVersionField";

            internal const string IterationAborted = "IterationAborted";

            internal const string IterationComplete = "IterationComplete";

            internal const string IteratorClosed = "IteratorClosed";

            internal const string ManagerAlreadyAdded = "ManagerAlreadyAdded";

            internal const string MissingIVConstructor = "MissingIVConstructor";

            internal const string MoveNextNotDone = "MoveNextNotDone";

            internal const string NameExists = "NameExists";

            internal const string NativeFactoryError = "NativeFactoryError";

            internal const string NoComponentContext = "NoComponentContext";

            internal const string NoComponentForExtension = "NoComponentForExtension";

            internal const string NoComponentForGroup = "NoComponentForGroup";

            internal const string NoComponentForOpen = "NoComponentForOpen";

            internal const string NoComponentForQuery = "NoComponentForQuery";

            internal const string NoComponentForSave = "NoComponentForSave";

            internal const string NoFieldWithIndex = "NoFieldWithIndex";

            internal const string NoFieldWithName = "NoFieldWithName";

            internal const string NoMoreData = "NoMoreData";

            internal const string NoNegativeAllowed = "NoNegativeAllowed";

            internal const string NoNullAnyProperty = "NoNullAnyProperty";

            internal const string NoNullType = "NoNullType";

            internal const string NoNullTypeInCtor = "NoNullTypeInCtor";

            internal const string NoNullTypeToClone = "NoNullTypeToClone";

            internal const string NotAlignedPropertyStreamRead = "NotAlignedPropertyStreamRead";

            internal const string NotAnEscapedIdentifier = "NotAnEscapedIdentifier";

            internal const string NotAPrimitiveValuesList = "NotAPrimitiveValuesList";

            internal const string NotExtendable = "NotExtendable";

            internal const string NotTypeInfoTemplate = "NotTypeInfoTemplate";

            internal const string NotTypeInfoTemplateName = "NotTypeInfoTemplateName";

            internal const string NotTypeName = "NotTypeName";

            internal const string NotValuesType = "NotValuesType";

            internal const string NotValuesTypeToClone = "NotValuesTypeToClone";

            internal const string NoTypeForTypeInfo = "NoTypeForTypeInfo";

            internal const string NoTypeForValueTypeInterfaceTypeInfo = "NoTypeForValueTypeInterfaceTypeInfo";

            internal const string NoTypeInfoForName = "NoTypeInfoForName";

            internal const string ObjectClosed = "ObjectClosed";

            internal const string OffsetMustBeWithnFields = "OffsetMustBeWithnFields";

            internal const string ProcessCanceled = "ProcessCanceled";

            internal const string ProcessFailed = "ProcessFailed";

            internal const string QueryCouldNotBeCreated = "QueryCouldNotBeCreated";

            internal const string ReaderFailedToRead = "ReaderFailedToRead";

            internal const string ReadonlyCollection = "ReadonlyCollection";

            internal const string ResultAlreadySet = "ResultAlreadySet";

            internal const string StreamTerminated = "StreamTerminated";

            internal const string TooFewManagers = "TooFewManagers";

            internal const string TranslatorFailedToTranslate = "TranslatorFailedToTranslate";

            internal const string TypeHasNoIVTypeInfo = "TypeHasNoIVTypeInfo";

            internal const string TypeHasNoTypeInfo = "TypeHasNoTypeInfo";

            internal const string TypeInfoMustHaveFields = "TypeInfoMustHaveFields";

            internal const string TypeMustBeNamedValues = "TypeMustBeNamedValues";

            internal const string TypeMustBePrimitiveNamedValues = "TypeMustBePrimitiveNamedValues";

            internal const string TypeNotCompletePropertyType = "TypeNotCompletePropertyType";

            internal const string TypeNotIVImpl = "TypeNotIVImpl";

            internal const string TypeNotPrimitiveNamedValues = "TypeNotPrimitiveNamedValues";

            internal const string TypeTypeInfoMismatch = "TypeTypeInfoMismatch";

            internal const string TypeTypeNameMismatch = "TypeTypeNameMismatch";

            internal const string WriterFailedToWrite = "WriterFailedToWrite";
        }
        #endregion
    }
}
