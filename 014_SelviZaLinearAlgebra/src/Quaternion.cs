using System;

using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// The Quaternion class defines a quaternion in terms of a U, V, W coefficient vector and a scalar.
	/// </summary>
	public class Quaternion : ICloneable, IEquatable<Quaternion>, IComparable, IComparable<Quaternion>
	{
		#region private member data.
		/// <summary>
		/// internal memeber variable for the U, V, W coeficients of the quaternion
		/// </summary>
		Vector3D        _UvwVector;

		/// <summary>
		/// Internal member variable for the scalar portion of the quaternion
		/// </summary>
		Double          _MemberScalar;

		#endregion

		#region Properties

		/// <summary>
		/// True if the quaternion is the identity quaternion.
		/// </summary>
		public bool IsIdentity
		{
			// Exact test. A scalar of -1 with a zero vector is the same rotation but does not
			// count as identity here.
			get { return _MemberScalar == 1.0 && _UvwVector.IsZeroLength; }
		}

		/// <summary>
		/// Accessor method for U, V, W coefficient vector.
		/// </summary>
		public Vector3D Uvw
		{
			get { return _UvwVector; }
		}

		/// <summary>
		/// Accessor method for the scalar value.
		/// </summary>
		public Double Scalar
		{
			get { return _MemberScalar; }
		}

		/// <summary>
		/// Accessor method that returns the vector of the axis.
		/// </summary>
		public Vector3D Axis
		{
			get
			{
				if ( !_UvwVector.IsZeroLength )
				{
					return _UvwVector.UnitVector();
				}

				// A zero vector part means no rotation, so any axis fits. The X axis is returned
				// so callers always get a unit vector.
				return Vector3D.XAxis;
			}
		}

		/// <summary>
		/// Accessor method that returns the angle of rotation about the quaternion axis.
		/// </summary>
		public Double Angle
		{
			// 2·acos(scalar), in [0, 2π]. Scalar 0.7071 gives 2·π/4 = π/2. A scalar outside [-1,
			// 1] gives NaN.
			get { return Math.Acos ( _MemberScalar ) * 2; }
		}

		/// <summary>
		/// Norm is a measure of the magnitude of the quaternion.
		/// </summary>
		public Double Norm
		{
			// The constructors normalise, so this is normally 1.
			get { return Math.Sqrt ( _UvwVector.Dot ( _UvwVector ) + _MemberScalar * _MemberScalar ); }
		}

		/// <summary>
		/// Property that returns the rotation matrix based on the quaternions rotation information.
		/// </summary>
		public Matrix3x3 RotationMatrix
		{
			get
			{
				Double a = _MemberScalar;
				Double b = _UvwVector.X;
				Double c = _UvwVector.Y;
				Double d = _UvwVector.Z;
                Double a2 = a*a;
                Double b2 = b*b;
                Double c2 = c*c;
                Double d2 = d*d;
				Double ab = a*b;
				Double ac = a*c;
				Double ad = a*d;
				Double bc = b*c;
				Double bd = b*d;
				Double cd = c*d;
				
				// For a unit quaternion this is the rotation matrix. Scalar 0.7071 with Z 0.7071
				// (90° about Z) gives a first row of (0, -1, 0). For a non-unit quaternion the
				// matrix is scaled by the squared norm.
				Vector3D firstRow = new Vector3D(a2 + b2 - c2 - d2,
					                             2.0*(bc - ad),
					                             2.0*(bd + ac));
                Vector3D secondRow = new Vector3D(2.0*(bc + ad),
                                                  a2 - b2 + c2 - d2,
                                                  2.0*(cd - ab));
				Vector3D thirdRow = new Vector3D(2.0*(bd - ac),
					                             2.0*(cd + ab),
					                             a2 - b2 - c2 + d2);

				Matrix3x3 result = new Matrix3x3 ( firstRow, secondRow, thirdRow );
				return result;
			}
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Create a random quaternion
		/// </summary>
		/// <remarks>Random is cryptograhpically weak method.
		/// This method is consistent with all the .Random() methods in the Linear classes
		/// and is not meant as being a source of cryptograhpically valuable randomness.</remarks>
		/// <param name="seed">random number seed to use</param>
		/// <returns></returns>
		public static Quaternion Random(int seed)
		{
			Random random = new Random(seed);
			
			// The vector's seed comes from the same generator, so one seed reproduces the whole
			// quaternion.
			int vectorSeed = random.Next();
			Vector3D vector = Vector3D.Random(vectorSeed);

			Double angle = MathUtilities.RandomWithinRange(random, Math.PI);

			Quaternion quaternion = new Quaternion(vector, angle);

			return quaternion;
		}

		#endregion
		
		/// <summary>
		/// default constructor - just intializes the quaternion to an identity quaternion
		/// </summary>
		public Quaternion ( )
			:
		    this(0.0, 0.0, 0.0, 1.0)
		{
		}

		/// <summary>
		/// Constructor for the case when individual coefficients have been provided.
		/// </summary>
		/// <param name="u">coefficient for the U portion</param>
		/// <param name="v">coefficient for the V portion</param>
		/// <param name="w">coefficient for the W portion</param>
		/// <param name="scalar">coefficient for the current scalar</param>
		public Quaternion ( Double u, Double v, Double w, Double scalar )
		{
			_UvwVector = new Vector3D ( u, v, w );

			// Divides by the four-part length so the stored quaternion is unit. (0, 0, 0, 2)
			// becomes (0, 0, 0, 1). All-zero input gives 0/0, which is NaN in every part.
			Double length = Math.Sqrt ( _UvwVector.LengthSquared + scalar * scalar );
			_MemberScalar = scalar / length;
			_UvwVector /= length;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="quaternion">The quaternion to copy</param>
		/// <exception cref="NullArgumentException">If the quaternion is null</exception>
		public Quaternion ( Quaternion quaternion )
		{
			// validate arguments
			if ( null == quaternion )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			_UvwVector = quaternion._UvwVector;
			_MemberScalar = quaternion._MemberScalar;
		}

		/// <summary>
		/// Construct the quaternion using a vector and an angle to rotation about the vector.
		/// </summary>
		/// <param name="axis">axis of rotation.</param>
		/// <param name="angle">angle of rotation</param>
		public Quaternion ( Vector3D axis, Double angle )
		{
			SetAxisAndAngle ( axis, angle );
		}

		/// <summary>
		/// Construct the quaternion using a 3x3 rotation matrix.
		/// </summary>
		/// <param name="rotationMatrix">The rotation matrix</param>
		public Quaternion ( Matrix3x3 rotationMatrix )
		{
			// validate arguments
			if ( null == rotationMatrix )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			// Finds the largest of the trace and the three diagonal entries. The first component
			// is solved from that value, so the divisor used for the other three stays as large as
			// possible.
			Double trace = rotationMatrix.Trace;
			Double maxValue = trace;

			Int32 index = 3;
			for ( Int32 i = 0; i < 3; ++i )
			{
				if ( rotationMatrix[i, i] > maxValue )
				{
					maxValue = rotationMatrix[i, i];
					index = i;
				}
			}

			_UvwVector = new Vector3D ( 0.0 );
			_MemberScalar = 1.0;
			if ( index == 3 )
			{
				// Holds 4 times the scalar until the divide by 4 below, since trace + 1 equals
				// 4·scalar² for a unit quaternion. For the identity matrix the trace is 3, so this
				// is sqrt(4)·2 = 4, the differences are 0, and the scalar ends as 1.
				_MemberScalar = Math.Sqrt ( trace + 1.0 ) * 2;
				_UvwVector[0] = ( rotationMatrix[2, 1] - rotationMatrix[1, 2] ) / _MemberScalar;
				_UvwVector[1] = ( rotationMatrix[0, 2] - rotationMatrix[2, 0] ) / _MemberScalar;
				_UvwVector[2] = ( rotationMatrix[1, 0] - rotationMatrix[0, 1] ) / _MemberScalar;
				_MemberScalar /= 4.0;
			}
			else
			{
				Int32 indexOne = index;
				// The remaining two axes are taken cyclically, so index 1 gives 2 then 0.
				Int32 indexTwo = ( indexOne + 1 ) % 3;
				Int32 indexThree = ( indexOne + 2 ) % 3;
				// Holds 4 times this component until the divide by 4 below. The other three
				// components are divided by this temporary value.
				_UvwVector[indexOne] = Math.Sqrt ( rotationMatrix[indexOne, indexOne] - rotationMatrix[indexTwo, indexTwo] -
										   rotationMatrix[indexThree, indexThree] + 1.0 ) * 2;
				_UvwVector[indexTwo] = ( rotationMatrix[indexOne, indexTwo] + rotationMatrix[indexTwo, indexOne] ) /
										 _UvwVector[indexOne];
				_UvwVector[indexThree] = ( rotationMatrix[indexOne, indexThree] + rotationMatrix[indexThree, indexOne] ) /
											 _UvwVector[indexOne];
				// The scalar may come out negative. Negating all four parts gives the same
				// rotation. No renormalisation is done, so the result is unit only as far as the
				// matrix is a proper rotation.
				_MemberScalar = ( rotationMatrix[indexThree, indexTwo] - rotationMatrix[indexTwo, indexThree] ) /
								  _UvwVector[indexOne];
				_UvwVector[indexOne] /= 4;
			}
		}

		#region Comparison Operators

		/// <summary>
		/// Compare the two quaternions
		/// </summary>
		/// <param name="quaternion1">first quaternion</param>
		/// <param name="quaternion2">second quaternion</param>
		/// <returns>True if identical values, otherwise, false.</returns>
		public static bool operator == ( Quaternion quaternion1, Quaternion quaternion2 )
		{
			// Cast to Object so the null test does not call this operator again.
			if ( (Object) quaternion1 == null )
			{
				return (Object) quaternion2 == null;
			}
			else if ( (Object) quaternion2 == null )
			{
				return false;
			}

			// A quaternion and its full sign flip (all four parts negated) describe the same
			// rotation, so both count as equal. The test is exact, with no tolerance.
			if ( quaternion1._UvwVector == quaternion2._UvwVector )
			{
				return quaternion1._MemberScalar == quaternion2._MemberScalar;
			}
			else if ( quaternion1._UvwVector == -quaternion2._UvwVector )
			{
				return quaternion1._MemberScalar == -quaternion2._MemberScalar;
			}

			return false;
		}

		/// <summary>
		/// Compare the two quaternions
		/// </summary>
		/// <param name="quaternion1">first quaternion</param>
		/// <param name="quaternion2">second quaternion</param>
		/// <returns>True if they do not have identical values, false if they are identical.</returns>
		public static bool operator != ( Quaternion quaternion1, Quaternion quaternion2 )
		{
			return !( quaternion1 == quaternion2 );
		}

		/// <summary>
		/// Compare the two quaternions.
		/// </summary>
		/// <param name="quaternion1">first quaternion</param>
		/// <param name="quaternion2">second quaternion</param>
		/// <returns>True if quaternion1 is less than quaternion2.</returns>
		public static bool operator < ( Quaternion quaternion1, Quaternion quaternion2 )
		{
			// A null orders before any instance. Two nulls are not less than each other.
			if ( null == quaternion1 )
			{
				if ( null == quaternion2 )
				{
					return false;
				}
				return true;
			}
			if ( null == quaternion2 )
			{
				return false;
			}

			// CompareTo here only returns -1, 0 or 1, so testing for -1 is exact.
			return quaternion1.CompareTo ( quaternion2 ) == -1;
		}

		/// <summary>
		/// Compare the two quaternions.
		/// </summary>
		/// <param name="quaternion1">first quaternion</param>
		/// <param name="quaternion2">second quaternion</param>
		/// <returns>True if quaternion1 is greater than quaternion2.</returns>
		public static bool operator > ( Quaternion quaternion1, Quaternion quaternion2 )
		{
			if ( null == quaternion1 )
			{
				return false;
			}
			if ( null == quaternion2 )
			{
				return true;
			}

			return quaternion1.CompareTo ( quaternion2 ) == 1;
		}

		#endregion

		#region Comparison Functions.

		/// <summary>
		/// Test if this quaternion is equal to the one passed in, to with a tolerance in angle.
		/// </summary>
		/// <param name="other">other quaternion</param>
		/// <param name="angleTolerance">angleTolerance</param>
		/// <returns>true if eual, otherwise false.</returns>
		/// 
		/// <exception cref="NullArgumentException"> If other is null</exception>
		public bool EqualsWithinAngle ( Quaternion other, Double angleTolerance )
		{
			// validate arguments
			if ( null == other )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			// -other is the conjugate, so the product is the rotation between the two. Its angle
			// lies in [0, 2π].
			Quaternion quaternion = this * -other;
			Double angle = Math.Abs ( Math.Acos ( MathUtilities.BoundValue ( quaternion.Scalar, -1.0, 1.0 ) ) * 2 );
			if ( angle <= angleTolerance )
			{
				return true;
			}
			// An angle near 2π counts as a match, because q and its full sign flip give the same
			// rotation. With a tolerance of 0.01 and a relative angle of 2π - 0.005, this gives
			// 0.005, which is true.
			angle = Math.Abs ( angle - ( Math.PI * 2.0 ) );
			return angle <= angleTolerance;
		}

		/// <summary>
		/// Test if this quaternion is equal to the one passed in, to with a 'Tolerances.Angle' tolerance.
		/// </summary>
		/// <param name="other">other quaternion</param>
		/// <returns>true if eual, otherwise false</returns>
		/// 
		/// <exception cref="NullArgumentException">If other is null</exception>
		public bool EqualsWithinAngle ( Quaternion other )
		{
			return EqualsWithinAngle ( other, Tolerances.Angle );
		}
		
		/// <summary>
		/// Test if this quaternion is equal to another quaternion within a tolerance.
		/// </summary>
		/// <param name="other">other quaternion</param>
		/// <param name="tolerance">tolerance to apply</param>
		/// <returns>true if eual, otherwise false</returns>
		/// <exception cref="NullArgumentException">If other is null</exception>
		public bool EqualsWithinAbsoluteTolerance ( Quaternion other, Double tolerance )
		{
			// validate arguments
			if ( null == other )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			if ( _UvwVector.EqualsWithinAbsoluteTolerance ( other._UvwVector, tolerance ) )
			{
				return MathUtilities.EqualsWithinAbsoluteTolerance ( _MemberScalar, other._MemberScalar, tolerance );
			}

			// The sign-flipped form is accepted, as in operator ==.
			if ( _UvwVector.EqualsWithinAbsoluteTolerance ( -other._UvwVector, tolerance ) )
			{
				return MathUtilities.EqualsWithinAbsoluteTolerance ( _MemberScalar, -other._MemberScalar, tolerance );
			}
			return false;
		}

		/// <summary>
		/// Test if this quaternion is equal to another quaternion within a tolerance.
		/// </summary>
		/// <param name="other">other quaternion</param>
		/// <returns>true if equal, otherwise false</returns>
		/// <exception cref="NullArgumentException">If other is null</exception>
		public bool EqualsWithinAbsoluteTolerance ( Quaternion other )
		{
			return EqualsWithinAbsoluteTolerance ( other, Tolerances.Length );
		}

		/// <summary>
		/// Test if this quaternion is equal to another quaternion within a tolerance.
		/// </summary>
		/// <param name="other">other quaternion</param>
		/// <param name="epsilon">tolerance to apply</param>
		/// <returns>true if eual, otherwise false</returns>
		/// <exception cref="NullArgumentException">If other is null</exception>
		public bool EqualsWithinRelativeTolerance ( Quaternion other, Double epsilon )
		{
			// validate arguments
			if ( null == other )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			// Compares raw components, so unlike the absolute test a sign-flipped quaternion does
			// not match.
			Double[] thisCoefs = { _UvwVector.X, _UvwVector.Y, _UvwVector.Z, _MemberScalar };

			Double[] otherCoefs = { other._UvwVector.X, other._UvwVector.Y, other._UvwVector.Z, other._MemberScalar };

			return MathUtilities.EqualsWithinRelativeTolerance ( thisCoefs, otherCoefs, epsilon );
		}

		/// <summary>
		/// Test if this quaternion is equal to another quaternion within a tolerance
		/// </summary>
		/// <param name="other">other quaternion</param>
		/// <returns>true if eual, otherwise false</returns>
		/// <exception cref="NullArgumentException">If other is null</exception>
		public bool EqualsWithinRelativeTolerance(Quaternion other)
		{
			return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}

		#endregion

		#region Standard Method Overrides

        /// <summary>
        /// Method used to return a string representing the state of the object.
        /// </summary>
        /// <returns>The string representing the quaternion</returns>
		public override String ToString ( )
		{
			return StringTable.QuaternionFormat
				( _UvwVector.X,
				  _UvwVector.Y,
				  _UvwVector.Z,
				  _MemberScalar );
		}

		/// <summary>
		/// Test for the equality of the current quaternion and the quaternion
		/// passed in.
		/// </summary>
		/// <param name="obj">Other quaternion to test</param>
		/// <returns>True if the quaternions are equal.</returns>
		public override Boolean Equals ( Object obj )
		{
			// A non-Quaternion becomes null, and == then returns false because this is not null.
			var quaternion = obj as Quaternion;
			return Equals(quaternion);
		}

		
		/// <summary>
		/// Get the hash code for this quaternion, used for putting the object in indexable collections.
		/// </summary>
		/// <returns>Hash code</returns>
		public override int GetHashCode ( )
		{
			
			int result = Math.Abs ( _UvwVector.X ).GetHashCode ( ) ^ Math.Abs ( _UvwVector.Y ).GetHashCode ( ) ^
				Math.Abs ( _UvwVector.Z ).GetHashCode ( ) ^ Math.Abs ( _MemberScalar ).GetHashCode ( );
			return result;
		}

		#endregion

		#region Interface Implementations

		#region ICloneable

		/// <summary>
		/// Implements ICloneable. Create a new instance as a copy of the current instance.
		/// </summary>
		/// <returns>The copy/clone of the object</returns>
		public object Clone ( )
		{
			var result = new Quaternion(this);
			return result;
		}

		#endregion

		#region IEquatable<Quaternion>

		/// <summary>
		/// Implements IEquatable&lt;Quaternion&gt;.
		/// </summary>
		/// <returns>true if equal, otherwise false</returns>
		public bool Equals(Quaternion other)
		{
			return this == other;
        }
		#endregion

		#region IComparable

		/// <summary>
		/// IComparable.CompareTo() method.
		/// </summary>
		/// <param name="obj">expected to be a Quaternion</param>
		/// <returns>Result of comparison.</returns>
		public int CompareTo ( object obj )
		{
			// A non-Quaternion becomes null and then throws NullArgumentException.
			var quaternion = obj as Quaternion;
			return this.CompareTo(quaternion);
		}

		#endregion
		#region IComparable<Quaternion>

		/// <summary>
		/// IComparable.CompareTo() method.
		/// </summary>
		/// <param name="other">quaternion to compare with</param>
		/// <returns>Result of comparison.</returns>
		/// 
		/// <exception cref="NullArgumentException"> If other is null
		/// </exception>
		public int CompareTo(Quaternion other)
		{
			// validate arguments
			if ( null == other )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			// Orders by scalar first, then by the vector's own ordering. Raw components are used,
			// so a quaternion and its sign flip compare unequal here even though == holds.
			if ( _MemberScalar < other._MemberScalar )
			{
				return -1;
			}
			else if ( _MemberScalar > other._MemberScalar )
			{
				return 1;
			}
			else
			{
				if ( _UvwVector < other._UvwVector )
				{
					return -1;
				}
				else if ( _UvwVector > other._UvwVector )
				{
					return 1;
				}
			}
			
			return 0;
		}

		#endregion

		#endregion

		#region Operations

		/// <summary>
		/// Rotate the point passed in through the quaternion and return it.
		/// </summary>
		/// <param name="quaternion">quaternion to be used for the transform</param>
		/// <param name="point">Point to transform</param>
		/// <returns>A point which has been rotated by the quaternion</returns>
		/// 
		/// <exception cref="NullArgumentException">If quaternion is null</exception>
		public static Point3D operator * ( Quaternion quaternion, Point3D point )
		{
			// validate arguments
			if ( null == quaternion )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			// The fields are set directly to skip the normalising constructor. That constructor
			// would scale the point to unit length, and the origin would become 0/0.
			Quaternion pointQuaternion = new Quaternion ( );
			pointQuaternion._UvwVector = (Vector3D) point;
			pointQuaternion._MemberScalar = 0.0;

            // q · p · conjugate, evaluated left to right. The conjugate equals the inverse only
            // when q is unit. Otherwise the result is scaled by the squared norm.
            Quaternion quaternion2 = quaternion*pointQuaternion*-quaternion;

			// The scalar part is dropped; it is zero for a unit q.
			Point3D result = (Point3D) quaternion2._UvwVector;
			return result;
		}

		/// <summary>
		/// Rotate the vector passed in through the quaternion and return it.
		/// </summary>
		/// <param name="quaternion">quaternion to be used for the transform</param>
		/// <param name="vector">vector to tranform</param>
		/// <returns>A vector which has been rotated by the quaternion</returns>
		/// <exception cref="NullArgumentException">If quaternion is null</exception>
		public static Vector3D operator * ( Quaternion quaternion, Vector3D vector )
		{
			// validate arguments
			if ( null == quaternion )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			// Fields are set directly, as for points, so the vector keeps its length.
			Quaternion vectorQuaternion = new Quaternion ( );
			vectorQuaternion._UvwVector = vector;
            vectorQuaternion._MemberScalar = 0.0;

			Quaternion quaternion2 = quaternion*vectorQuaternion*-quaternion;

			Vector3D result = quaternion2._UvwVector;
			return result;
		}

		/// <summary>
		/// Calculate the negative of the quaternion passed in
		/// </summary>
		/// <param name="quaternion">Argument quaternion</param>
		/// <returns>A negated quaternion</returns>
		/// <exception cref="NullArgumentException">If quaternion is null</exception>
		public static Quaternion operator -(Quaternion quaternion)
		{
			// validate arguments
			if ( null == quaternion )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			Quaternion result = new Quaternion ( quaternion );
			// Only the vector part is negated, so this is the conjugate, not a full sign flip. For
			// a unit quaternion it is the inverse rotation, which is what the rotation and
			// EqualsWithinAngle code relies on.
			result._UvwVector = -result._UvwVector;
			return result;
		}

		/// <summary>
		/// Calculate the negative of the quaternion passed in
		/// </summary>
		/// <param name="quaternion">Argument quaternion</param>
		/// <returns>A negated quaternion</returns>
		/// <exception cref="NullArgumentException">If quaternion is null</exception>
		public static Quaternion Negate(Quaternion quaternion)
		{
			return -quaternion;
		}

		/// <summary>
		/// Set the axis and angle to be used in the quaternion.
		/// </summary>
		/// <param name="axis">axis to be set</param>
		/// <param name="angle">angle to be set</param>
		public void SetAxisAndAngle ( Vector3D axis, Double angle )
		{
			// A zero axis gives the identity.
			if ( axis.IsZeroLength )
			{
				axis = Vector3D.XAxis;
				angle = 0;
			}
			// The half angle is used. Axis Z with π/2 gives (0, 0, 0.7071) and scalar 0.7071. The
			// axis is normalised, so its length does not matter.
			angle *= 0.5;
			_UvwVector = axis.UnitVector ( ) * Math.Sin ( angle );
			_MemberScalar = Math.Cos ( angle );
		}

		/// <summary>
		/// Calculate the unit vector for the quaternion
		/// </summary>
		/// <returns>Unit vector for the quaternion</returns>
		public Quaternion UnitVector ( )
		{
			Quaternion result = new Quaternion ( );

			Double length = Norm;
			Double temp = 1.0 / length;
			Vector3D vector = _UvwVector * temp;

			Double scalar = _MemberScalar * temp;

			// Each part is clamped to [-1, 1] so rounding cannot push the scalar past 1, which
			// would make Angle's acos NaN. A zero norm gives infinity times zero here.
			result._UvwVector = new Vector3D
				( MathUtilities.BoundValue ( vector.X, -1.0, 1.0 ),
				  MathUtilities.BoundValue ( vector.Y, -1.0, 1.0 ),
				  MathUtilities.BoundValue ( vector.Z, -1.0, 1.0 ) );
			result._MemberScalar = MathUtilities.BoundValue ( scalar, -1.0, 1.0 );
			return result;
		}

		/// <summary>
		/// Multiply the two quaternions together.
		/// </summary>
		/// <param name="quaternion1">First quaternion</param>
		/// <param name="quaternion2">Second quaternion</param>
		/// <returns>The result of the multiplication</returns>
		/// <exception cref="NullArgumentException">If quaternion1 is null</exception>
		/// <exception cref="NullArgumentException">If quaternion2 is null</exception>
		public static Quaternion operator * ( Quaternion quaternion1, Quaternion quaternion2 )
		{
			// validate arguments
			if ( null == quaternion1 )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			if ( null == quaternion2 )
			{
				throw SyroNo<NullArgumentException>.ConstructFromResource(
					StringTable.NullArgument );
			}

			Quaternion result = new Quaternion ( );
			// This is the Hamilton product. The cross term makes it non-commutative: when
			// rotating, q1 · q2 applies q2 first. The result is not renormalised.
			result._UvwVector = quaternion1._MemberScalar*quaternion2._UvwVector +
				quaternion2._MemberScalar*quaternion1._UvwVector +
				quaternion1._UvwVector.Cross ( quaternion2._UvwVector );
			result._MemberScalar = quaternion1._MemberScalar*quaternion2._MemberScalar -
				quaternion1._UvwVector.Dot ( quaternion2._UvwVector );
			return result;
		}

		/// <summary>
		/// Multipy two quaternions.
		/// </summary>
		/// <param name="quaternion1">First quaternion</param>
		/// <param name="quaternion2">Second quaternion</param>
		/// <returns>The result of the multiplication</returns>
		/// <exception cref="NullArgumentException">If quaternion1 is null</exception>
		/// <exception cref="NullArgumentException">If quaternion2 is null</exception>
		public static Quaternion Multiply ( Quaternion quaternion1, Quaternion quaternion2 )
		{
			return quaternion1*quaternion2;
		}

		/// <summary>
		/// Calculate the inverse of the quaternion.
		/// </summary>
		public Quaternion Inverse
		{
			get
			{
				// This goes through the normalising constructor, so the result is unit even if
				// this quaternion is not.
				return new Quaternion ( -_UvwVector.X, -_UvwVector.Y, -_UvwVector.Z, _MemberScalar );
			}
		}

		#endregion
	}
}
