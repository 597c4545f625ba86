/*
 * Declares a set of import settings and a bit mask that names them. Settings can be copied whole,
 * compared into a mask, copied by mask, or checked for availability by mask.
 */
using System.Reflection;

namespace TaskModel
{
	#region IImportOptions interface 
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
	public interface IImportOptions
	{
		/// <summary>
		/// IsFolder and OutputFilename have no bit in OptionsMask.
		/// </summary>
		bool IsFolder { get; set; }
		bool EstimateNormals { get; set; }
		bool MapColors { get; set; }
		bool IncludeImages { get; set; }
		bool ImportScans { get; set; }
		bool ImportTargets { get; set; }
		bool ImportImages { get; set; }
		bool SubSample { get; set; }
		int SubSamplePower { get; set; }
        bool ImportUnleveledPoint { get; set; }
        string OutputFilename { get; set; }
        bool FindAutoTargets { get; set; }

		void ApplyOptions(IImportOptions options);
		OptionsMask Compare(IImportOptions other);
		void Apply(IImportOptions options, OptionsMask mask);
		bool Available(OptionsMask mask);
	}
    #endregion

    #region OptionsMask enum
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum OptionsMask
    {
        /// <summary>
        /// Each single option owns one bit, so masks combine with bitwise OR and are tested with
        /// AND.
        /// </summary>
        None = 0,
        EstimateNormals = 0x1,
        MapColors = 0x2,
        IncludeImages = 0x4,
        ImportScans = 0x8,
        ImportTargets = 0x10,
        ImportImages = 0x20,
        SubSamplePower = 0x40,
        SubSample = 0x80,
        ImportUnleveledPoint = 0x100,
        FindAutoTargets = 0x200,

        /// <summary>
        /// The combined masks are unions of the bits above. 0x2c1 is FindAutoTargets, SubSample,
        /// SubSamplePower and EstimateNormals. 0x33f is the six low bits plus ImportUnleveledPoint
        /// and FindAutoTargets, so it leaves out both sub-sample bits. 0x301 is EstimateNormals,
        /// ImportUnleveledPoint and FindAutoTargets. 0x201 is EstimateNormals and FindAutoTargets.
        /// </summary>
        ZfsFilter = 0x2c1,
        C10ProjectFilter = 0x33f,
        C10FileFilter = 0x301,
        ScanFilter = 0x201
    }
    #endregion

}
