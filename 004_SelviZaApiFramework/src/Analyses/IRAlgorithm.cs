using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Analyses
{
	/// <summary>
	/// An analysis service: computes outputs from inputs and options, as named values.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Analyses.Algorithm", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRAlgorithm : IRRemotableService
	{
		/// <summary>Runs the algorithm and returns its outputs.</summary>
		NVNamedValues Execute(NVNamedValues inputs, NVNamedValues options);

		/// <summary>Starts the algorithm; the monitor's result is its outputs.</summary>
		IVProgressMonitor ExecuteAsync(NVNamedValues inputs, NVNamedValues options);
	}
}
