#region Using Directives
using SelviZa.ApiFramework.Core;
#endregion
namespace SelviZa.ApiFramework.Analyses {
/// <summary>
///This class contains the consts to exchange workspace data.
///</summary>
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
public class WellKnownFields {
	///<summary>
	///This is the name (ID) used to access this object. Use the exact string name in a workspace.
	///</summary>
	public const string FlushIntervalOptionName = "Standard.Analyses.Option.FlushInterval";
	///<summary>
	/// This accessor returns a clone of the internal value.
	///</summary>
	public static FieldDescription FlushIntervalOption {
		// Each call returns a fresh clone. A caller that alters the returned description leaves
		// the shared instance, and every later caller, unaffected.
		get { return (FieldDescription) _FlushIntervalOption.Clone(); }
	}
	///<summary>
	///This is the field description for property "Standard.Analyses.Option.FlushInterval".
	///</summary>
	private static readonly FieldDescription _FlushIntervalOption = new FieldDescription((Identifier) FlushIntervalOptionName, TypeInfoFactory.GetTypeInfo(typeof(int)), false);
} // class WellKnownFields
} // namespace SelviZa.ApiFramework.Analyses
