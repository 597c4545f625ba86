using SelviZa.ApiFramework.Core;

namespace SelviZa.Cyclone 
{
	/// <summary>
	/// Public constants defining the names of well-known fields added to user objects.
	/// Compared to the corresponding field description object, these members are also
	/// constants allowing their usage in case statements. The FieldDescription
	/// version of these members return a clone of the internal description each time
	/// they are accessed.
	/// </summary>
	public static class WellKnownFields 
	{
		/// <summary>
		/// A field of type string containing an automatically assigned unique
		/// ID of the object in which it is placed. The value of this field is
		/// managed by Cyclone.
		/// </summary>
		public const string ObjectContextFieldName = "SelviZa.Cyclone.ObjectContextField";

		/// <summary>
		/// A field of type string containing the an automatically assigned unique
		/// ID of the object in which it is placed. The value of this field is
		/// managed by Cyclone.
		/// </summary>
		public static FieldDescription ObjectContextField 
		{
			get { 
					// Each access returns a new clone, so callers cannot alter the shared
					// description, and two results are never the same reference. Compare them by
					// name instead.
					return (FieldDescription)_ObjectContextField.Clone(); 
			}
		}

		#region private member definition
		/// <summary>
		/// Built once at type initialization. The constant above is compiled into calling
		/// assemblies, so changing it requires rebuilding them.
		/// </summary>
		private readonly static FieldDescription _ObjectContextField = new FieldDescription(
			WellKnownFields.ObjectContextFieldName, TypeInfoFactory.GetTypeInfo(typeof(string)), false
		);
		#endregion
	}
}
