// Stand-in for the native point-cloud engine's filter evaluation: turns the NVFilter values that
// the filter builders of 004 and 015 produce (boxes, spheres, cones, halfspaces, slice planes,
// value, range and value-set filters, intersections, unions and negations) into a test of one
// record, applied point by point in a linear pass.
using System;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;

using ApiWellKnownFields = SelviZa.ApiFramework.Properties.WellKnownFields;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Tells whether a record passes a filter.
	/// </summary>
	internal delegate bool RecordTest(NVPrimitiveNamedValues record);

	/// <summary>
	/// Compiles filters into record tests.
	/// </summary>
	internal static class RecordFilter
	{
		/// <summary>
		/// The test of a filter; a null filter passes every record.
		/// </summary>
		public static RecordTest Compile(NVFilter filter)
		{
			if (filter == null)
			{
				return delegate { return true; };
			}

			NVNotFilter not = filter as NVNotFilter;
			if (not != null)
			{
				RecordTest inner = Compile(not.Filter);
				return delegate(NVPrimitiveNamedValues record) { return !inner(record); };
			}

			NVCompoundFilter compound = filter as NVCompoundFilter;
			if (compound != null)
			{
				List<RecordTest> parts = new List<RecordTest>();
				if (compound.Filters != null)
				{
					foreach (NVFilter part in compound.Filters)
					{
						parts.Add(Compile(part));
					}
				}
				bool isIntersection = compound.IsIntersection;
				return delegate(NVPrimitiveNamedValues record)
				{
					// An intersection needs every part, a union any part.
					foreach (RecordTest part in parts)
					{
						if (part(record) != isIntersection)
						{
							return !isIntersection;
						}
					}
					return isIntersection;
				};
			}

			return CompileFields(filter);
		}

		/// <summary>
		/// A filter of plain fields: every field it holds must pass.
		/// </summary>
		private static RecordTest CompileFields(NVFilter filter)
		{
			List<RecordTest> tests = new List<RecordTest>();
			Identifier fieldName = null;
			object low = null, high = null, equalsValue = null;
			IEnumerable sortedValues = null;
			bool hasLow = false, hasHigh = false, hasEquals = false;

			IList<FieldDescription> fields = filter.TypeInfo.Fields;
			for (int i = 0; i < fields.Count; i++)
			{
				string name = fields[i].Name.Id;
				object value = filter.GetValueByIndex(i);

				if (name == ApiWellKnownFields.FieldNameGeneralName)
					fieldName = (Identifier)value;
				else if (name == ApiWellKnownFields.EqualsValueFilterName)
				{
					equalsValue = value;
					hasEquals = true;
				}
				else if (name == ApiWellKnownFields.SortedValuesFilterName)
					sortedValues = (IEnumerable)value;
				else if (name == ApiWellKnownFields.RangeLowFilterName)
				{
					low = value;
					hasLow = true;
				}
				else if (name == ApiWellKnownFields.RangeHighFilterName)
				{
					high = value;
					hasHigh = true;
				}
				else
					tests.Add(CompileLocationTest(name, value));
			}

			if (hasEquals || hasLow || hasHigh || sortedValues != null)
			{
				tests.Add(CompileValueTest(fieldName, hasEquals, equalsValue, sortedValues, hasLow, low, hasHigh, high));
			}

			return delegate(NVPrimitiveNamedValues record)
			{
				foreach (RecordTest test in tests)
				{
					if (!test(record))
					{
						return false;
					}
				}
				return true;
			};
		}

		/// <summary>
		/// A test of the value of one field: equal to a value, one of a set of values, or within a
		/// range whose bounds are both inclusive. A record without the field fails.
		/// </summary>
		private static RecordTest CompileValueTest(Identifier fieldName, bool hasEquals, object equalsValue,
			IEnumerable sortedValues, bool hasLow, object low, bool hasHigh, object high)
		{
			if (fieldName == null)
			{
				throw new OperationNotDefinedException("A value filter names no field.");
			}

			List<double> set = null;
			if (sortedValues != null)
			{
				set = new List<double>();
				foreach (object value in sortedValues)
				{
					set.Add(ToDouble(value));
				}
			}
			double equals = hasEquals ? ToDouble(equalsValue) : 0.0;
			double lowValue = hasLow ? ToDouble(low) : 0.0;
			double highValue = hasHigh ? ToDouble(high) : 0.0;

			return delegate(NVPrimitiveNamedValues record)
			{
				int index = record.GetIndexByName(fieldName);
				if (index < 0)
				{
					return false;
				}
				double value = ToDouble(record.GetValueByIndex(index));
				return (!hasEquals || value == equals)
					&& (set == null || set.Contains(value))
					&& (!hasLow || value >= lowValue)
					&& (!hasHigh || value <= highValue);
			};
		}

		/// <summary>
		/// Numbers, booleans and enumerations compared as doubles, so a filter value of one type
		/// (an int) matches a field of another (a short or an ApiEnum).
		/// </summary>
		private static double ToDouble(object value)
		{
			if (value is ApiEnum)
			{
				return ((ApiEnum)value).Value;
			}
			if (value is bool)
			{
				return (bool)value ? 1.0 : 0.0;
			}
			return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A test of the 3D location of a record against a shape filter, using the containment
		/// rules of the geometry library.
		/// </summary>
		private static RecordTest CompileLocationTest(string name, object value)
		{
			IPoint3DContainment shape;
			if (name == WellKnownFields.AxisAlignedBoxFilter.Name.Id)
			{
				NVBox3D box = (NVBox3D)value;
				shape = new Box3D(ToPoint(box.Min), ToPoint(box.Max));
			}
			else if (name == WellKnownFields.SphereFilter.Name.Id)
			{
				NVSphere sphere = (NVSphere)value;
				shape = new Sphere(ToPoint(sphere.Center), sphere.Radius);
			}
			else if (name == WellKnownFields.ConeFilter.Name.Id)
			{
				NVCone cone = (NVCone)value;
				shape = new Cone(cone.RadiusOrigin, cone.RadiusEnd, cone.Height, ToPoint(cone.Origin), ToVector(cone.Axis));
			}
			else if (name == WellKnownFields.HalfspaceFilter.Name.Id)
			{
				shape = ToPlane((NVPlane)value);
			}
			else if (name == WellKnownFields.HalfspacesFilter.Name.Id)
			{
				List<Plane> planes = new List<Plane>();
				foreach (NVPlane plane in (IEnumerable)value)
				{
					planes.Add(ToPlane(plane));
				}
				shape = new Halfspaces(planes.ToArray());
			}
			else if (name == WellKnownFields.SlicePlaneFilter.Name.Id)
			{
				shape = ToSlicePlane((NVSlicePlane)value);
			}
			else if (name == WellKnownFields.SlicePlanesFilter.Name.Id)
			{
				List<IPoint3DContainment> slices = new List<IPoint3DContainment>();
				foreach (NVSlicePlane slice in (IEnumerable)value)
				{
					slices.Add(ToSlicePlane(slice));
				}
				return delegate(NVPrimitiveNamedValues record)
				{
					Point3D point = ToPoint(Records.Location(record));
					return slices.TrueForAll(delegate(IPoint3DContainment slice) { return slice.Contains(point); });
				};
			}
			else
			{
				throw new OperationNotDefinedException("The filter field " + name + " is not served.");
			}

			return delegate(NVPrimitiveNamedValues record)
			{
				return shape.Contains(ToPoint(Records.Location(record)));
			};
		}

		/// <summary>
		/// The slab within Thickness of the plane on either side (the thickness is the distance
		/// from the plane, as the half-thickness of the geometry library's slice plane).
		/// </summary>
		private static SlicePlane ToSlicePlane(NVSlicePlane slice)
		{
			return new SlicePlane(ToPlane(slice.Plane), slice.Thickness);
		}

		internal static Plane ToPlane(NVPlane plane)
		{
			return new Plane(ToVector(plane.Normal), plane.Offset);
		}

		internal static Point3D ToPoint(NVDouble3D value)
		{
			return new Point3D(value.X, value.Y, value.Z);
		}

		internal static Vector3D ToVector(NVDouble3D value)
		{
			return new Vector3D(value.X, value.Y, value.Z);
		}
	}
}
