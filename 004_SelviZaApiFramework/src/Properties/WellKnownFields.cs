/*
 * Publishes the standard names and field descriptions shared across the framework: string
 * constants for metadata, query constraints, options, hints, general settings, filters and bounds.
 * It also holds private static FieldDescription and Identifier instances built once from those
 * names with fixed types, and public static properties that hand them out. Most FieldDescription
 * properties return a Clone of the stored instance, while ImplementationTypeMetadata and the
 * Identifier properties return the stored object itself. Protected helpers turn a property field
 * into a bounds metadata field, deriving both its name and an NVBoundsEx type that carries Min and
 * Max entries. Static fields are initialized in declaration order, which matters where one
 * initializer reads another.
 */
namespace SelviZa.ApiFramework.Properties
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	
	using SelviZa.ApiFramework;
	using SelviZa.ApiFramework.Core;
	using SelviZa.ApiFramework.DataManagement;
	
	using SelviZa.Exceptions;
	
	#region Overrides

	/// <summary>
	/// This class defines well-known fields that are standard in API Framework functionality.
	/// </summary>
	public class WellKnownFields
	{
		#region Well Known Fields

        /// <summary>
        /// A number of fields are well-known.  These include:
        /// 
        /// <ul>
        ///  <li>The record count (<see cref="RecordCountMetadata"/>), which must be implemented on mass storages</li>
        ///  <li>Creation time (<see cref="CreationTimeMetadata"/>), which is highly recommended as a metadata field</li>
        ///  <li>The implmentation type of a mass storage (<see cref="ImplementationTypeMetadata"/>)</li>
        /// </ul>
        /// </summary>

		public const string RecordCountMetadataName = "Standard.Metadata.RecordCount";
		/// <summary>
		/// These names are compile-time constants, so assemblies that reference them embed the
		/// text. Changing a value only reaches callers once they are rebuilt.
		/// </summary>
		public const string ImplementationTypeMetadataName = "Standard.Metadata.ImplementationType";
		public const string ItemGuidMetadataName = "Standard.Metadata.ItemGuidMetadata";

		/// <summary>
		/// The query constraint names pair with descriptions typed bool (CacheLimited) and long
		/// (RecordLimit, RecordLoadLimit) further down.
		/// </summary>
		public const string CacheLimitedQueryConstraintName = "Standard.QueryConstraint.CacheLimited";
		public const string RecordLimitQueryConstraintName = "Standard.QueryConstraint.RecordLimit";
        public const string RecordLoadLimitQueryConstraintName = "Standard.QueryConstraint.RecordLoadLimit";
		public const string TemporaryFileLocationOptionName = "Standard.Option.TemporaryFileLocation";

		public const string SequentialAccessHintName = "Standard.Hint.SequentialAccess";

		public const string TransformGeneralName = "Standard.General.Transform";
		public const string FieldNameGeneralName = "Standard.General.FieldName";
		public const string DefaultValuesGeneralName = "Standard.Genreral.DefaultValues";
		public const string FieldRenamesGeneralName = "Standard.General.FieldRenames";
		public const string OriginalLocationGeneralName = "Standard.General.OriginalLocation";

		/// <summary>
		/// Filter names are exposed only as Identifiers through EqualsValueFilter and the other
		/// filter properties, with no FieldDescription or type attached.
		/// </summary>
		public const string EqualsValueFilterName = "Standard.Filter.EqualsValue";
		public const string SortedValuesFilterName = "Standard.Filter.SortedValues";
		public const string RangeLowFilterName = "Standard.Filter.RangeLow";
		public const string RangeHighFilterName = "Standard.Filter.RangeHigh";

		public const string LocationSearchOptionName = "Standard.Option.LocationSearch";
		
		public const string FieldsActLikeOptionName = "Standard.Option.FieldsActLike";
		
		public const string SuppressFieldsGeneralName = "Standard.General.SuppressFields";

        public const string CreationTimeMetadataName = "Standard.Metadata.CreationTime";

		public const string IntrinsicMetadataOptionName = "Standard.Option.IntrinsicMetadata";

		public const string SuppressIntrinsicMetadataOptionName = "Standard.Option.SuppressIntrinsicMetadata";

		/// <summary>
		/// MinBoundsName and MaxBoundsName become the names of the two inner fields that
		/// FieldTypeToBoundsType adds to every bounds type.
		/// </summary>
		public const string MinBoundsName = "Standard.PropertyBounds.Min";

		public const string MaxBoundsName = "Standard.PropertyBounds.Max";
		
		public const string AllowAccessDuringWriteName = "Standard.Option.AllowAccessDuringWrite";	

		#endregion
	  
		/// <summary>
		/// The protected constructor blocks direct instantiation but lets subclasses derive, which
		/// is how they reach the protected bounds helpers.
		/// </summary>
		protected WellKnownFields() {}

		/// <summary>
		/// The "Standard.Metadata.ImplementationType" metadata field.
		/// </summary>
		public static FieldDescription ImplementationTypeMetadata
		{
		  get
		  {
			  // Unlike its neighbours, this returns the stored instance itself rather than a
			  // Clone, so every caller shares one object.
			  return _ImplementationTypeMetadata;
		  }
		}

  		/// <summary>
		/// Returns a cloned value of _RecordCountMetadata.
		/// </summary>

		public static FieldDescription RecordCountMetadata { get { return (FieldDescription)_RecordCountMetadata.Clone(); } }

        /// <summary>
		/// Returns a cloned value of the _CreationTimeMetadata value.
        /// </summary>
        public static FieldDescription CreationTimeMetadata { get { return (FieldDescription)_CreationTimeMetadata.Clone(); } }

		/// <summary>
		/// Returns a cloned value of _ItemGuidMetadata.
		/// </summary>
		public static FieldDescription ItemGuidMetadata { get { return (FieldDescription)_ItemGuidMetadata.Clone(); } }

		/// <summary>
		/// Returns a cloned value of _TemporaryFileLocationOption.
		/// </summary>
		public static FieldDescription TemporaryFileLocationOption { get { return (FieldDescription) _TemporaryFileLocationOption.Clone(); } }
		
		/// <summary>
		/// Returns a cloned value of _IntrinsicMetadataOption.
		/// </summary>
		public static FieldDescription IntrinsicMetadataOption { get { return (FieldDescription) _IntrinsicMetadataOption.Clone(); } }

		/// <summary>
		/// Returns a cloned value of _SuppressIntrinsicMetadataOption.
		/// </summary>
		public static FieldDescription SuppressIntrinsicMetadataOption { get { return (FieldDescription) _SuppressIntrinsicMetadataOption.Clone(); } }
		
		/// <summary>
		/// As with the other cloning properties, each read calls Clone on the stored description,
		/// so callers do not receive the static instance.
		/// </summary>
		public static FieldDescription CacheLimitedQueryConstraint { get { return (FieldDescription)_CacheLimitedQueryConstraint.Clone(); } }
		public static FieldDescription RecordLimitQueryConstraint { get { return (FieldDescription)_RecordLimitQueryConstraint.Clone(); } }
		/// <summary>
		/// Returns a cloned value of _RecordLoadLimitQueryConstraint.
		/// </summary>
		public static FieldDescription RecordLoadLimitQueryConstraint { get { return (FieldDescription)_RecordLoadLimitQueryConstraint.Clone(); } }
		/// <summary>
		/// Its name comes from the static string field FieldsNotToLoadConstraintName rather than a
		/// const.
		/// </summary>
		public static FieldDescription FieldsNotToLoadConstraint { get {return (FieldDescription)_FieldsNotToLoadConstraint.Clone(); } }
		
		public static FieldDescription SequentialAccessHint { get { return (FieldDescription) _SequentialAccessHint.Clone(); } }

		public static FieldDescription TransformGeneral { get { return (FieldDescription)_TransformGeneral.Clone(); } }
		public static FieldDescription FieldNameGeneral { get { return (FieldDescription)_FieldNameGeneral.Clone(); } }
		public static FieldDescription DefaultValuesGeneral { get { return (FieldDescription)_DefaultValuesGeneral.Clone(); } }
		public static FieldDescription FieldRenamesGeneral { get { return (FieldDescription)_FieldRenamesGeneral.Clone(); } }
		public static FieldDescription OriginalLocationGeneral { get { return (FieldDescription)_OriginalLocationGeneral.Clone(); } }
		
		public static FieldDescription LocationSearchOption { get { return (FieldDescription) _LocationSearchOption.Clone(); } }

		public static FieldDescription FieldsActLikeOption { get { return (FieldDescription) _FieldsActLikeOption.Clone(); } }

		public static FieldDescription SuppressFieldsGeneral { get { return (FieldDescription) _SuppressFieldsGeneral.Clone(); } }


		/// <summary>
		/// Identifiers are returned directly with no cloning.
		/// </summary>
		public static Identifier EqualsValueFilter { get { return _EqualsValueFilter; } }
		public static Identifier SortedValuesFilter { get { return _SortedValuesFilter; } }
		public static Identifier RangeLowFilter { get { return _RangeLowFilter; } }
		public static Identifier RangeHighFilter { get { return _RangeHighFilter; } }

		/// <summary>
		/// Returns _MinBoundsIdentifier.
		/// </summary>
		public static Identifier MinBoundsIdentifier
		{
			get
			{
				return _MinBoundsIdentifier;
			}
		}

		/// <summary>
		/// Returns _MaxBoundsIdentifier.
		/// </summary>
		public static Identifier MaxBoundsIdentifier
		{
			get
			{
				return _MaxBoundsIdentifier;
			}
		}

		/// <summary>
		/// Converts a TypeInfo for a single property to a TypeInfo for its
		/// bounds object.
		/// </summary>
		/// <param name="fieldType"></param>
		/// <param name="transformType"></param>
		/// <returns></returns>
		protected static TypeInfo FieldTypeToBoundsType(TypeInfo fieldType, Identifier transformType)
		{
			// Starts from the TypeInfo for NVBoundsEx and adds a Min field and then a Max field,
			// both typed as the original field and carrying transformType. For a long field this
			// yields an NVBoundsEx type with Standard.PropertyBounds.Min and
			// Standard.PropertyBounds.Max, each of type long.
			TypeInfo retval = TypeInfoFactory.GetTypeInfo(typeof(NVBoundsEx));
			retval.AddField(new FieldDescription(WellKnownFields.MinBoundsIdentifier, fieldType, false, transformType));
			retval.AddField(new FieldDescription(WellKnownFields.MaxBoundsIdentifier, fieldType, false, transformType));
			return retval;
		}

		protected static string FieldNameToBoundsMetadataName(string fieldName)
		{
			// Only the first occurrence of ".Property." is used. The text before it is kept,
			// ".Metadata." replaces the delimiter, and "Bounds" is appended to the remainder. For
			// example, "Foo.Property.Size" finds the delimiter at index 3 and yields
			// "Foo.Metadata.SizeBounds".
			string delim = ".Property.";
			int index = fieldName.IndexOf(delim);
			// A name without the delimiter, including an empty string, cannot be mapped and is
			// rejected as an illegal argument.
			if (index < 0)
			{
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("fieldName");
			}
			return fieldName.Substring(0, index) + ".Metadata." + fieldName.Substring(index + delim.Length) + "Bounds";                           
		}


		protected static FieldDescription FieldToBoundsField(FieldDescription field, Identifier minMaxTransformType, Identifier transformType)
		{
			// The bounds field takes its name from the field name and its type from the field
			// type. minMaxTransformType goes on the inner Min and Max fields, while transformType
			// goes on the new outer field. An illegal name throws here before any type is built.
			string newFieldName = FieldNameToBoundsMetadataName(field.Name.ToString());
			TypeInfo newFieldType = WellKnownFields.FieldTypeToBoundsType(field.Type, minMaxTransformType);
			return new FieldDescription(newFieldName, newFieldType, false, transformType);
		}
		
		public static FieldDescription AllowAccessDuringWrite { get { return (FieldDescription)_AllowAccessDuringWrite.Clone(); } }


		/// <summary>
		/// Static initializers run in textual order, so this string is set by the time
		/// _FieldsNotToLoadConstraint is built below. Moving it after that field would give the
		/// description a null name.
		/// </summary>
		public static string FieldsNotToLoadConstraintName = "Standard.QueryConstraint.FieldsNotToLoad";

		/// <summary>
		/// Each stored description is built once, during type initialization, from its name
		/// constant and a TypeInfo from TypeInfoFactory, with false passed as the third argument.
		/// </summary>
		private static readonly FieldDescription _RecordCountMetadata = new FieldDescription(new Identifier(RecordCountMetadataName), TypeInfoFactory.GetTypeInfo(typeof(long)), false);

		private static readonly FieldDescription _TemporaryFileLocationOption = new FieldDescription(new Identifier(TemporaryFileLocationOptionName), TypeInfoFactory.GetTypeInfo(typeof(string)), false);

		private static readonly FieldDescription _ImplementationTypeMetadata = new FieldDescription(new Identifier(ImplementationTypeMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVImplementationIdentifier)), false);

		/// <summary>
		/// The string name is passed without wrapping it in new Identifier, as the CreationTime and
		/// FieldsNotToLoad descriptions also do.
		/// </summary>
		private static readonly FieldDescription _ItemGuidMetadata = new FieldDescription(ItemGuidMetadataName, TypeInfoFactory.GetTypeInfo(typeof(string)), false);

		private static readonly FieldDescription _CacheLimitedQueryConstraint = new FieldDescription(new Identifier(CacheLimitedQueryConstraintName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

		private static readonly FieldDescription _RecordLimitQueryConstraint = new FieldDescription(new Identifier(RecordLimitQueryConstraintName), TypeInfoFactory.GetTypeInfo(typeof(long)), false);

		private static readonly FieldDescription _FieldsNotToLoadConstraint = new FieldDescription(FieldsNotToLoadConstraintName, TypeInfoFactory.GetTypeInfo(typeof(ICollection<FieldDescription>)), false);

		private static readonly FieldDescription _RecordLoadLimitQueryConstraint = new FieldDescription(new Identifier(RecordLoadLimitQueryConstraintName), TypeInfoFactory.GetTypeInfo(typeof(long)), false);

		private static readonly FieldDescription _SequentialAccessHint = new FieldDescription(new Identifier(SequentialAccessHintName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

		/// <summary>
		/// The transform setting is typed as a BoxedTypedNamedValues template over NVTransform.
		/// Default values, location search and intrinsic metadata use the same template, while
		/// renames, acts-like and suppressed fields use the Values template.
		/// </summary>
		private static readonly FieldDescription _TransformGeneral = new FieldDescription(new Identifier(TransformGeneralName),
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.BoxedTypedNamedValues, TypeInfoFactory.GetTypeInfo(typeof(NVTransform))), false);

		private static readonly FieldDescription _FieldNameGeneral = new FieldDescription(new Identifier(FieldNameGeneralName), TypeInfoFactory.GetTypeInfo(typeof(Identifier)), false);

		private static readonly FieldDescription _DefaultValuesGeneral = new FieldDescription(new Identifier(DefaultValuesGeneralName), 
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.BoxedTypedNamedValues, TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValues))), false);

		private static readonly FieldDescription _FieldRenamesGeneral = new FieldDescription(new Identifier(FieldRenamesGeneralName), 
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.Values, TypeInfoFactory.GetTypeInfo(typeof(NVRename))), false);

		private static readonly FieldDescription _OriginalLocationGeneral = new FieldDescription(new Identifier(OriginalLocationGeneralName), 
			TypeInfoFactory.GetTypeInfo(typeof(Identifier)), false);

		private static readonly FieldDescription _LocationSearchOption = new FieldDescription(new Identifier(LocationSearchOptionName), 
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.BoxedTypedNamedValues, TypeInfoFactory.GetTypeInfo(typeof(NVLocationSearch))), false);

		private static readonly FieldDescription _FieldsActLikeOption = new FieldDescription(new Identifier(FieldsActLikeOptionName),
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.Values, TypeInfoFactory.GetTypeInfo(typeof(NVFieldActsLike))), false);
		
		private static readonly FieldDescription _SuppressFieldsGeneral = new FieldDescription(new Identifier(SuppressFieldsGeneralName),
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.Values, TypeInfoFactory.GetTypeInfo(typeof(Identifier))), false);

		/// <summary>
		/// The string constants are assigned to Identifier fields directly, relying on Identifier
		/// accepting a string on assignment.
		/// </summary>
		private static readonly Identifier _EqualsValueFilter = EqualsValueFilterName;
		private static readonly Identifier _SortedValuesFilter = SortedValuesFilterName;
		private static readonly Identifier _RangeLowFilter = RangeLowFilterName;
		private static readonly Identifier _RangeHighFilter = RangeHighFilterName;

        /// <summary>
        /// Creation time is typed as Timestamp.
        /// </summary>
        private static FieldDescription _CreationTimeMetadata = new FieldDescription(CreationTimeMetadataName, TypeInfoFactory.GetTypeInfo(typeof(Timestamp)), false);

		private static readonly FieldDescription _IntrinsicMetadataOption = new FieldDescription(new Identifier(IntrinsicMetadataOptionName),
			TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.BoxedTypedNamedValues, TypeInfoFactory.GetTypeInfo(typeof(NVElementaryNamedValues))), false);

		/// <summary>
		/// Typed as a collection of FieldDescription, the same element type as the
		/// fields-not-to-load constraint.
		/// </summary>
		private static readonly FieldDescription _SuppressIntrinsicMetadataOption = new FieldDescription(new Identifier(SuppressIntrinsicMetadataOptionName),
			TypeInfoFactory.GetTypeInfo(typeof(ICollection<FieldDescription>)), false);

		/// <summary>
		/// These identifiers are read by FieldTypeToBoundsType through MinBoundsIdentifier and
		/// MaxBoundsIdentifier. Type initialization finishes before any static member runs, so they
		/// are set before the helper is called.
		/// </summary>
		private static readonly Identifier _MinBoundsIdentifier = MinBoundsName;
		private static readonly Identifier _MaxBoundsIdentifier = MaxBoundsName;
		
		/// <summary>
		/// A bool option, read like the other options through a cloning property.
		/// </summary>
		private static readonly FieldDescription _AllowAccessDuringWrite = new FieldDescription(new Identifier(AllowAccessDuringWriteName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

	}

  #endregion
}
