using System.Globalization;
using System.Resources;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Texts of this assembly, read from the resource SelviZa.LinearAlgebra.StringTable.
	/// </summary>
	internal class StringTable
	{
		private static readonly ResourceManager _resourceManager =
			new ResourceManager(@"SelviZa.LinearAlgebra.StringTable", typeof(StringTable).Assembly);

		internal static ResourceInfoTuple NullArgument
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"NullArgument"); }
		}

		internal static ResourceInfoTuple IllegalArgument
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"IllegalArgument"); }
		}

		internal static ResourceInfoTuple VectorUnmatchedSize
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"VectorUnmatchedSize"); }
		}

		internal static ResourceInfoTuple WrongType
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"WrongType"); }
		}

		internal static ResourceInfoTuple SingularMatrix
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"SingularMatrix"); }
		}

		internal static ResourceInfoTuple MatrixUnmatchedSize
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"MatrixUnmatchedSize"); }
		}

		internal static ResourceInfoTuple AsymmetricMatrix
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"AsymmetricMatrix"); }
		}

		internal static ResourceInfoTuple SolveUnmatchedRows
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"SolveUnmatchedRows"); }
		}

		internal static ResourceInfoTuple SolveEmptyRows
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"SolveEmptyRows"); }
		}

		internal static ResourceInfoTuple SolveEmpty
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"SolveEmpty"); }
		}

		internal static ResourceInfoTuple NullVectorArgument
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"NullVectorArgument"); }
		}

		internal static ResourceInfoTuple NullMatrixArgument
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"NullMatrixArgument"); }
		}

		internal static ResourceInfoTuple MatrixUnmatchedArraySize
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"MatrixUnmatchedArraySize"); }
		}

		internal static ResourceInfoTuple MatrixColumnRowUnmatched
		{
			get { return new ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"MatrixColumnRowUnmatched"); }
		}

		internal static string Vector2DFormat(object arg0, object arg1)
		{
			return Format(@"Vector2D", arg0, arg1);
		}

		internal static string Vector3DFormat(object arg0, object arg1, object arg2)
		{
			return Format(@"Vector3D", arg0, arg1, arg2);
		}

		internal static string QuaternionFormat(object arg0, object arg1, object arg2, object arg3)
		{
			return Format(@"Quaternion", arg0, arg1, arg2, arg3);
		}

		internal static string PolarPointFormat(object arg0, object arg1, object arg2)
		{
			return Format(@"PolarPoint", arg0, arg1, arg2);
		}

		internal static string Point3DFormat(object arg0, object arg1, object arg2)
		{
			return Format(@"Point3D", arg0, arg1, arg2);
		}

		internal static string Point3DFloatFormat(object arg0, object arg1, object arg2)
		{
			return Format(@"Point3DFloat", arg0, arg1, arg2);
		}

		internal static string Point2DFormat(object arg0, object arg1)
		{
			return Format(@"Point2D", arg0, arg1);
		}

		internal static string MatrixFormat(object arg0, object arg1)
		{
			return Format(@"Matrix", arg0, arg1);
		}

		internal static string Matrix3x4Format(object arg0, object arg1)
		{
			return Format(@"Matrix3x4", arg0, arg1);
		}

		internal static string Matrix3x3Format(object arg0, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8)
		{
			return Format(@"Matrix3x3", arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		}

		private static string Format(string resourceId, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, _resourceManager.GetString(resourceId, CultureInfo.CurrentUICulture), args);
		}
	}
}
