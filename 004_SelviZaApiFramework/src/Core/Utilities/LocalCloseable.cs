using System;
using SelviZa.Exceptions;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core.Utilities
{
   /// <summary>
   /// This is the client-side counterpart to <see cref="IRemoteCloseable">IRemoteCloseable</see>,
   /// which represents a remote object to which this client code holds a session reference, and
   /// knows how to close sessions.
   /// </summary>
   [Serializable]
   [ValueTypeInterfaceTypeInfoAttribute(ClassPrefix = "com")]
   public class LocalCloseable : LocalValueTypeInterface, IVCloseable, IVValueTypeInterface, ITruncatable, ISerializable, IDisposable, IDeserializationCallback
   {
      #region Fields

      /// <summary>
      /// This is set only by Dispose and makes later Dispose calls no-ops.
      /// </summary>
      private bool _IsClosed;

      private IRemoteCloseable mRemote;

      #endregion

      #region Properties

      protected bool IsClosed
      {
         get { return this._IsClosed; }
      }

      #endregion

      #region Protected methods

      /// <summary>
      /// This closes the remote session at most once. mRemote is nulled afterwards, and the base
      /// cleanup runs whether or not a remote was held.
      /// </summary>
      protected override void ClearRemote()
      {
         if (mRemote != null)
         {
            try
            {
               // A failure to close is ignored, because the client is detaching either way.
               mRemote.Close();
            }
            catch (Exception)
            {
               // Nothing to do; we're detached.
            }
            mRemote = null;
         }
         base.ClearRemote();
      }
      #endregion

      #region Construction/Destruction

      public LocalCloseable(IRemoteCloseable remote)
         : base(remote)
      {
         // The base constructor has already received remote by the time this check runs.
         if (remote == null)
         {
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("remote");
         }
         this.mRemote = remote;
      }

      /// <summary>
      /// Deserialization constructor.
      /// </summary>
      public LocalCloseable(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// CLR invoked object finalizer.
      /// </summary>
      ~LocalCloseable()
      {
         // Passing false keeps the finalizer thread from calling into the remote object.
         this.Dispose(false);
      }

      #endregion

      #region IDisposable Members

      public void Dispose()
      {
         // The flag is set before cleanup, so a repeated or reentrant Dispose does nothing. If
         // cleanup throws, SuppressFinalize is skipped, but the finalizer path only calls
         // Dispose(false).
         if (!this._IsClosed)
         {
            this._IsClosed = true;
            this.Dispose(true);
            GC.SuppressFinalize(this);
         }
      }

      /// <summary>
      /// Extension point for dispose.  Default behaviour - which you must invoke if overridden - is
      /// to invoke Close() on the remote instance.
      /// </summary>
      /// <param name="isDisposing"><b>True</b> if the object is being disposed (Dispose), <b>false</b> if being finalized (CLR got around to calling our finalizer).</param>
      protected virtual void Dispose(bool isDisposing)
      {
         // Only explicit disposal touches the remote, because other managed objects may already be
         // finalized when the finalizer runs.
         if (isDisposing)
         {
            ClearRemote();
         }
      }

      #endregion

      #region ISerializable Members

      /// <summary>
      /// Streams this instance to a SerializationInfo stream.
      /// </summary>
      /// <param name="info">The SerializationInfo to populate with data.  Must not be null.</param>
      /// <param name="context">The destination (see Streaming Context) for this serialization. Must not be null.</param>
      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         base.GetObjectData(info, context);
      }

      /// <summary>
      /// Fixes up this object after deserialization is complete.
      /// </summary>
      /// <param name="sender">Typically ignored; can be null.</param>
      public virtual void OnDeserialization(object sender)
      {
         // The deserialization constructor leaves mRemote unset, so it is restored from the base's
         // Remote here. The cast throws if Remote is not an IRemoteCloseable.
         this.mRemote = (IRemoteCloseable)this.Remote;
      }
      #endregion

   }
}
