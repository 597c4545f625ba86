using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

using SelviZa.Exceptions;
using SelviZa.Licensing;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// Abstract base class that provides the properly casted interface for <see cref="PropertyStream"/> when iterating over data. For non-multi-enumerable streams,
	/// <see cref="PropertyStream.StreamedType"/> must be a primitive type.
	/// </summary>
	public abstract class PropertyDataSource : PropertyStream, IEnumerator, IEnumerable
	{
		/// <summary>
		/// Strongly typed access to the current object. Implementation must call CheckClosed.
		/// </summary>
		/// <exception cref="ObjectClosedException">If the stream has been closed.</exception>
		protected abstract object ObjectCurrent { get; }

		/// <summary>
		/// Inner enumerator. Implementation must call CheckClosed.
		/// Use this to return the IEnumerator for the stream contents.
		/// </summary>
		/// <returns>The untyped enumerator needed by the base implementation.</returns>
		/// <exception cref="ObjectClosedException">If the stream has been closed.</exception>
		protected abstract IEnumerator InnerGetObjectEnumerator ();

		#region IEnumerator Members
		/// <summary>
		/// Implements the untyped iteration.
		/// </summary>
		/// <returns>True unless the iteration is complete</returns>
		/// <exception cref="ObjectClosedException">If the stream has been closed.</exception>
		public abstract bool MoveNext ();

		/// <summary>Sets the enumerator to its initial position.</summary>
		/// <exception cref="NotSupportedException">If the Stream contains elements that do not support Reset.</exception>
		public abstract void Reset ();

		/// <summary>
		/// Implements the IEnumerable on top of the InnerGetObjectEnumerator and checks the close state.
		/// </summary>
		/// <returns>Environment-specific class implementing the untyped interface needed to iterate over the stream.</returns>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		/// <exception cref="System.NotSupportedException">If the underlying type does not support mutliple enumerations, when more than one enumerator is acquired.</exception>
		IEnumerator IEnumerable.GetEnumerator ()
		{
			// The closed check is done here so that implementations of InnerGetObjectEnumerator
			// cannot be reached through a closed stream.
			CheckClosed ();
			return InnerGetObjectEnumerator ();
		}

		object IEnumerator.Current
		{
			get
			{
				CheckClosed ();
				// The closed check happens before ObjectCurrent is read, so even an implementation
				// that forgets its own check still fails on a closed stream.
				return ObjectCurrent;
			}
		}
		#endregion
	}

	/// <summary>
	/// Abstract base class that provides the properly casted interface for <see cref="PropertyStream"/> when iterating over data.
	/// </summary>
	/// <typeparam name="T">
	/// Element type, must support the InternalStreamer interface (<see cref="PropertyStream.StreamedType"/> must be compatible with T).
	/// </typeparam>
	/// <typeparam name="B">Object that supports the core interface required for buffered reads.</typeparam>
	public abstract class TypedPropertyDataSource<T, B> : PropertyDataSource, IEnumerator<T>, IEnumerable<T> where B : class, IList<T>
	{
		/// <summary>
		/// Strongly typed access to the current object. Implementation must call CheckClosed.
		/// </summary>
		protected abstract T TypedCurrent { get; }

		/// <summary>
		/// Inner typed enumerator. Implementation must call CheckClosed.
		/// </summary>
		/// <returns>Typed enumerator for the contents of the stream.</returns>
		protected abstract IEnumerator<T> InnerGetTypedEnumerator ();

		/// <summary>
		/// Uses InnerGetTypedEnumerator.
		/// </summary>
		/// <returns>Base enumerator for the stream contents.</returns>
		/// <exception cref="System.NotSupportedException">If the underlying type does not support mutliple enumerations, when more than one enumerator is acquired.</exception>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		protected override IEnumerator InnerGetObjectEnumerator ()
		{
			// The typed enumerator is also returned for untyped callers, so both enumeration paths
			// share one implementation.
			return InnerGetTypedEnumerator ();
		}

		#region IEnumerator<T> Members
		T IEnumerator<T>.Current
		{
			get
			{
				// This typed path checks the closed state before reading TypedCurrent; the untyped
				// path, through ObjectCurrent, relies on the check in IEnumerator.Current.
				CheckClosed ();
				return TypedCurrent;
			}
		}

		/// <summary>Untyped access to the current object, through TypedCurrent.</summary>
		protected override object ObjectCurrent
		{
			// There is no closed check here; it is done by the caller, IEnumerator.Current.
			get { return TypedCurrent; }
		}

		/// <summary>Checks the close state and returns the typed enumerator.</summary>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		IEnumerator<T> IEnumerable<T>.GetEnumerator ()
		{
			CheckClosed ();
			return InnerGetTypedEnumerator ();
		}
		#endregion

		#region PropertyStream-specific members
		/// <summary>
		/// Batch read method, needs to be implemented by environment since it needs to return a class that implements the B buffer interface.
		/// </summary>
		/// <param name="buffer">Buffer to receive read elements.</param>
		/// <param name="count">Number of elements to read.</param>
		/// <returns>Number of elements actually read. May be zero, which indicates the end of the stream.</returns>
		/// <exception cref="ObjectClosedException">If the stream has been closed.</exception>
		/// <exception cref="System.IO.InvalidDataException">If the data comming from the source is invalid.</exception>
		/// <exception cref="OverflowException">If the source contains a value that overflows the range of numbers supported by the enumerator.</exception>
		/// <exception cref="ArgumentException">If the source type is not supported by the enumerator or if the elements of a named value source require conversion to an unsupported format.</exception>
		public abstract int Read (B buffer, int count);
		#endregion
	}

	/// <summary>
	/// NamedValues implementation of distinguished TypedPropertyDataSource.
	/// </summary>
	public abstract class NamedValuesPropertyDataSource : TypedPropertyDataSource<NVPrimitiveNamedValuesEx, IUniformValuesList<NVPrimitiveNamedValuesEx>>
	{
	}

	/// <summary>
	/// Handles the common aspects of all local interfaces.
	/// </summary>
	[ValueTypeInterfaceTypeInfo (ClassPrefix = "com")]
	[Serializable]
	public class LocalValueTypeInterface : IVValueTypeInterface, ITruncatable, ISerializable
	{
		/// <summary>
		/// The raw info from deserialization is kept only in memory and is handed to the serializer
		/// if this object is serialized again.
		/// </summary>
		[NonSerialized]
		SerializationInfo _UntruncatedSerialData;
		IRemoteValueTypeInterface _Remote;
		/// <summary>
		/// Retrieves the remote instance of this interface. Only available for use by sub-classes.  As this object truncates, or before calling ClearRemote,
		/// the Remote interface may be cleared; access to the Remote property after this occurs is indeterminate.
		/// </summary>
		/// <returns>A reference to the remote instance of this interface; may return null for any object on which either ClearRemote has been called or that
		/// has truncated.</returns>
		protected IRemoteValueTypeInterface Remote
		{
			get { return _Remote; }
		}
		/// <summary>
		/// Allows sub-classes to clear the remote interface to allow it to be freed in preparation for truncating serialization.
		/// Sets the remote interface to null.
		/// </summary>
		protected virtual void ClearRemote ()
		{
			_Remote = null;
		}
		/// <summary>Constructs a local interface with a given remote counterpart.</summary>
		/// <param name="remote">The remote instance for this local server.</param>
		public LocalValueTypeInterface (IRemoteValueTypeInterface remote)
		{
			_Remote = remote;
		}

		/// <summary>Internal constructor used during de-serialization.</summary>
		/// <param name="info">SerializationInfo provided by the system.</param>
		/// <param name="context">Streaming context.</param>
		/// <exception cref="ArgumentNullException">If info is null.</exception>
		public LocalValueTypeInterface (SerializationInfo info, StreamingContext context)
		{
			// This holds on to the incoming info so that a later GetObjectData can pass the
			// original data on unchanged.
			_UntruncatedSerialData = info;
			_Remote = (IRemoteValueTypeInterface) info.GetValue ("SelviZaLocalValueTypeInterfaceRemote", typeof (IRemoteValueTypeInterface));
		}

		/// <summary>With LinkDemand security context to serialize fields.</summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		/// <exception cref="ArgumentNullException">If info is null.</exception>
		[System.Security.Permissions.SecurityPermission (System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public virtual void SerializeFields (SerializationInfo info, StreamingContext context)
		{
			// The key must match the one read in the deserialization constructor.
			info.AddValue ("SelviZaLocalValueTypeInterfaceRemote", _Remote);
		}

		/// <summary>Serializes this object through a ValueTypeInterfaceSerializer.</summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		/// <exception cref="ArgumentNullException">If info is null.</exception>
		[System.Security.Permissions.SecurityPermission (System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			LocalValueTypeInterface upper = this;
			// The serializer is given both this object and any data captured at deserialization;
			// SetType then makes the formatter rebuild a ValueTypeInterfaceSerializer rather than
			// this class.
			ValueTypeInterfaceSerializer serializer = new ValueTypeInterfaceSerializer (upper, _UntruncatedSerialData);
			info.SetType (typeof (ValueTypeInterfaceSerializer));
			serializer.GetObjectData (info, context);
		}
	}

	/// <summary>
	/// Base class for local iterators over the values of a remote instance. Keeps track of the iteration state.
	/// </summary>
	public abstract class LocalIteratorBase : LocalCloseable
	{
		#region Construction
		/// <summary>
		/// Constructs a LocalIteratorBase.
		/// </summary>
		/// <param name="iteratedType">The value type collection type of the handle that is issuing this iterator.</param>
		/// <param name="remote">Handle to issuing VT interface instance.</param>
		/// <param name="clearOnDone">Indicates whether or not the remote instance should be cleared when iteration completes.</param>
		/// <exception cref="ArgumentNullException">If the iterated type is null.</exception>
		protected LocalIteratorBase (TypeInfo iteratedType, IRemoteCloseable remote, bool clearOnDone)
			: base (remote)
		{
			if (iteratedType == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("iteratedType");

			mIteratedType = iteratedType;
			// This keeps a typed copy of the remote object alongside the base class's reference;
			// ClearRemote and OnDeserialization keep the two in step.
			mRemote = remote;
			_ClearOnDone = clearOnDone;
		}

		/// <summary>
		/// Internal constructor used during de-serialization.
		/// </summary>
		/// <param name="info">SerializationInfo provided by the system.</param>
		/// <param name="context">Streaming context for deserialization.</param>
		/// <param name="clearOnDone">Indicates whether or not the remote instance should be cleared when iteration completes.</param>
		/// <exception cref="ArgumentNullException">If the SerializationInfo is null.</exception>
		protected LocalIteratorBase (SerializationInfo info, StreamingContext context, bool clearOnDone)
			: base (info, context)
		{
			// The remote copy is not restored here; it is set in OnDeserialization, once the base
			// class has rebuilt its own remote.
			mIteratedType = (TypeInfo) info.GetValue ("SelviZaLocalIteratorIteratedType", typeof (TypeInfo));
			_ClearOnDone = clearOnDone;
		}
		#endregion
		#region Remote management
		/// <summary>
		/// Sets the remote instance to null in preparation for truncating deserialization.
		/// </summary>
		protected override void ClearRemote ()
		{
			// The typed copy is cleared together with the base reference, so neither keeps the
			// remote instance alive.
			mRemote = null;
			base.ClearRemote ();
		}
		#endregion
		#region Serializable implementation
		/// <summary>
		/// Serializes this object.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		[System.Security.Permissions.SecurityPermission (System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields (SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields (info, context);
			info.AddValue ("SelviZaLocalIteratorIteratedType", mIteratedType);
		}

		/// <summary>Implemented to update the typed remote instance.</summary>
		/// <param name="sender">Unused.</param>
		public override void OnDeserialization (Object sender)
		{
			base.OnDeserialization (sender);
			// The typed copy is refreshed from the base class's deserialized remote, which is only
			// available after base.OnDeserialization has run.
			mRemote = (IRemoteCloseable)(object)Remote;
		}
		#endregion
		#region Iterator Members
		/// <summary>
		/// Gets the underlying ValueTypeCollection type of the iterator.
		/// </summary>
		/// <exception cref="IllegalStateException">If the iterator is in the aborted state.</exception>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		public TypeInfo IteratedType
		{
			get
			{
				// Reading the type does not count as starting the iteration, so the state is left
				// at NotStarted.
				CheckState (false);
				return mIteratedType;
			}
		}

		/// <summary>
		/// Whether or not another item may be retrieved via Next. Will be false after Done.
		/// </summary>
		/// <exception cref="IllegalStateException">If the iterator is in the aborted state.</exception>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		public virtual bool HasNext
		{
			get
			{
				// Asking HasNext moves NotStarted to Running; without that, InnerHasNext would
				// return false for a fresh iterator.
				CheckState ();
				return InnerHasNext;
			}
		}
		#endregion
		/// <inheritdoc/>
		protected override void Dispose (bool isDisposing)
		{
			// Closed is only set on explicit disposal; finalization leaves the state unchanged.
			if (isDisposing)
				mState = IteratorState.Closed;

			base.Dispose (isDisposing);
		}

		/// <summary>
		/// Clears the remote interface and sets the iterator to the Aborted state.
		/// </summary>
		protected void Abort ()
		{
			// The remote object is released first, and the state then becomes Aborted, after which
			// CheckState throws IllegalStateException.
			ClearRemote ();
			mState = IteratorState.Aborted;
		}

		/// <summary>
		/// Identifies the current of operation of the iterator instance, i.e. whether it has yet to be used or has completed iteration.<br/>
		/// Sub-classes should call CheckState as appropriate given any current operations.
		/// </summary>
		protected enum IteratorState
		{
			/// <summary>
			/// Identifies the non-iterated state when the implementation stores a handle that has not invoked InnerHasNext/Next at least once successfully.
			/// </summary>
			NotStarted = 0,
			/// <summary>
			/// Identifies the Running state when the handle has invoked InnerHasNext/InnerNext at least once successfully.
			/// </summary>
			Running,
			/// <summary>
			/// Identifies the iteration complete state when InnerHasNext/InnerNext at least once returned false.
			/// </summary>
			Done,
			/// <summary>
			/// Identifics the aborted state, set by Abort(). Indicates a termination of iterator signaled by the remote instance.
			/// </summary>
			Aborted,
			/// <summary>
			/// Identifies the closed state.
			/// </summary>
			Closed
		}

		/// <summary>
		/// Checks the iterator state and moves it from NotStarted to Running.
		/// </summary>
		/// <exception cref="IllegalStateException">If the iterator is in the aborted state.</exception>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		protected void CheckState ()
		{
			CheckState (true);
		}
		/// <summary>
		///     Throws an exception if Aborted or Closed.
		/// </summary>
		/// <param name="moveState">True to move from NotStarted to Running.</param>
		/// <exception cref="IllegalStateException">If the iterator is in the aborted state.</exception>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		protected void CheckState (bool moveState)
		{
			// Aborted is tested before Closed, so an aborted iterator reports the abort rather
			// than being closed.
			if (State == IteratorState.Aborted)
				throw SyroNo<IllegalStateException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.IterationAborted);
#pragma warning restore 436, 612, 618

			if (State == IteratorState.Closed)
				throw SyroNo<ObjectClosedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.IteratorClosed);
#pragma warning restore 436, 612, 618

			// The transition only ever goes forward from NotStarted; Done, Aborted and Closed are
			// never left here.
			if (moveState && State == IteratorState.NotStarted)
				State = IteratorState.Running;
		}

		/// <summary>
		/// Checks whether the iteration is complete.
		/// </summary>
		/// <exception cref="IteratorOutOfRangeException">If the iterator is in the Done state.</exception>
		protected void CheckDone ()
		{
			if (State == IteratorState.Done)
				throw SyroNo<IteratorOutOfRangeException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.IterationComplete);
#pragma warning restore 436, 612, 618
		}

		/// <summary>
		/// Checks whether the iterator is closed.
		/// </summary>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		protected void CheckClosed ()
		{
			if (State == IteratorState.Closed)
				throw SyroNo<ObjectClosedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.IteratorClosed);
#pragma warning restore 436, 612, 618
		}

		/// <summary>
		/// Checks the state before retrieving a value. Changes to Running and throws an exception if Done, Aborted or Closed.
		/// </summary>
		/// <exception cref="IllegalStateException">If the iterator is in the aborted state.</exception>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		/// <exception cref="IteratorOutOfRangeException">On any call after the first false return from InnerHasNext/InnerNext or with SetStateDone.</exception>
		protected void CheckGetState ()
		{
			// The order matters: CheckState rejects aborted or closed iterators and may start the
			// iteration, and only then is Done treated as out of range.
			CheckState ();
			CheckDone ();
		}

		/// <summary>
		/// Checks the state without changing it. Throws an exception if Aborted or Closed.
		/// </summary>
		/// <exception cref="IllegalStateException">If the iterator is in the aborted state.</exception>
		/// <exception cref="ObjectClosedException">If the iterator is closed.</exception>
		protected void CheckMutableState ()
		{
			CheckState (false);
		}

		/// <summary>
		/// Transition to the Done state. Subclasses call this when they reach the end of the iteration. Clears the remote instance if requested at construction.
		/// </summary>
		protected void SetStateDone ()
		{
			// Done is set before the remote object is released, so the state is correct even if
			// ClearRemote throws.
			mState = IteratorState.Done;

			if (_ClearOnDone)
				ClearRemote ();
		}

		/// <summary>
		/// Must implemented by subclasses as there is not assured type base in IRemoteXIterator.
		/// </summary>
		/// <returns>Whether or not the remote instance has more data.</returns>
		protected abstract bool RemoteHasNext { get; }

		/// <summary>
		/// Asks the remote iterator whether any data remains and, if not, sets the Done state. Aborts the iterator if the remote call fails.
		/// </summary>
		/// <returns>True unless all of the iterated values have been retrieved via Next.</returns>
		protected bool InnerHasNext
		{
			get
			{
				// Only a running iterator asks the remote object. NotStarted and Done both give
				// false without a remote call.
				bool result = (State == IteratorState.Running);
				if (result)
					try
					{
						result = RemoteHasNext;
						if (!result)
							SetStateDone ();
					}
					catch (Exception)
					{
						// Any remote failure moves the iterator to Aborted, releasing the remote
						// object, and the original exception is rethrown unchanged.
						Abort ();
						throw;
					}
				return result;
			}
		}

		/// <summary>
		/// Provides access to remote instance to sub-classes.
		/// </summary>
		protected IRemoteCloseable RemoteCloseable
		{
			get { return mRemote; }
		}

		/// <summary>
		/// Provides protected access to the iterator state to sub-classes.
		/// </summary>
		protected IteratorState State
		{
			get { return mState; }
			private set { mState = value; }
		}

		TypeInfo mIteratedType;
		IRemoteCloseable mRemote;
		private readonly bool _ClearOnDone;

		IteratorState mState;
	}
}
