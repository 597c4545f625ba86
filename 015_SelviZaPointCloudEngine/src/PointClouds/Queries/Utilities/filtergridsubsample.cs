using System;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
	/// <summary>
	/// The FilterGridSubsample Utility class helps building a filter that subsample data from
	/// a grid.
	/// </summary>
	public class FilterGridSubsample : IFilterBuilder
	{
		readonly NVInt2D _Offsets;
		readonly NVInt2D _Intervals;

    	/// <summary>
		/// Construct a new Filter, that subsamples the grid with the given interval (interval
		/// value on both Column and Row).
		/// </summary>
		/// <param name="interval">The subsampling interval (both for Column and Row)</param>
    	public FilterGridSubsample(int interval) : this(interval, interval) { }

    	/// <summary>
		/// Construct a new Filter, that subsamples the grid with the given Column and Row intervals.
		/// </summary>
    	/// <param name="rowInterval">Row interval</param>
    	/// <param name="columnInterval">Column interval</param>
    	public FilterGridSubsample(int rowInterval, int columnInterval) : this(rowInterval, columnInterval, 0, 0) { }
                
		/// <summary>
		/// Construct a new Filter, that subsamples the grid with the given Column and Row intervals, and
		/// offsets.
		/// </summary>
    	/// <param name="rowInterval">Row interval</param>
    	/// <param name="columnInterval">Column interval</param>
    	/// <param name="rowOffset">Row offset</param>
    	/// <param name="columnOffset">Column offset</param>
    	public FilterGridSubsample(int rowInterval, int columnInterval, int rowOffset, int columnOffset)
    	{
    		// Math.Abs lets a negative interval through and rejects only zero. int.MinValue makes
    		// Math.Abs throw OverflowException before this check runs.
    		if (Math.Abs(rowInterval) < 1)
			{
    			throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("rowInterval");
			}
			if (Math.Abs(columnInterval) < 1)
			{
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("columnInterval");
			}
    		
    		// X carries the row value and Y the column value, for both intervals and offsets.
    		_Intervals = new NVInt2D {X = rowInterval, Y = columnInterval};
    		// Offsets are not checked, so zero, negative or large values are all stored as given.
    		_Offsets = new NVInt2D {X = rowOffset, Y = columnOffset};
    	}

    	#region IFilterBuilder Members

		/// <summary>
		/// Returns the constructed point cloud filter.
		/// </summary>
		/// <returns>
		/// <see cref="NVFilter"/> object.
		/// </returns>
    	public NVFilter ToNVFilter()
    	{
    		// Each call builds a new filter object from the intervals and offsets fixed at
    		// construction.
    		return new NVGridSubsampleFilter {Offsets = _Offsets, Intervals = _Intervals};
    	}

    	#endregion
	}
}
