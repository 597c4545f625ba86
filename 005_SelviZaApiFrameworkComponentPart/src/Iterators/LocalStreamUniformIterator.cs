/*
 * Gives a local, forward-only view over a remote stream iterator. The constructor keeps the remote
 * iterator, and BuildStream hands out a FilterStream that reads straight from that iterator's
 * stream when it is an in-process object; for a proxy or a cleared reference it falls back to the
 * base stream. FilterStream marks itself done once the parent stream reports end of stream, and
 * aborts before rethrowing any read failure. The cached remote is not serialized, so
 * OnDeserialization restores it from the base Remote property, and ClearRemote drops it.
 */
namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
  using System;
  using System.Reflection;
  using System.IO;
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  using System.Runtime.Remoting;
  using System.Runtime.Serialization;
  using System.Security.Permissions;
  using System.Runtime.Remoting.Channels;
  using System.Runtime.Serialization.Formatters;

  using SelviZa.Exceptions;

  using SelviZa.ApiFramework;
  using SelviZa.ApiFramework.Core;
  using SelviZa.ApiFramework.Core.Utilities;
  using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;


  /// <summary>
  /// Defines a local (non-<see cref="MarshalByRefObject"/>) uniform iterator
  /// that iterates over instance of a given value type that has a stream.
  /// </summary>
  /// <typeparam name="T">
  /// value type of elements being iterator over.
  /// </typeparam>
  [ValueTypeInterfaceTypeInfo(ClassPrefix="com")]
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=false)]
  public class LocalStreamUniformIterator<T> : LocalUniformIterator<T>
      where T: NVPrimitiveNamedValues
  {

    public LocalStreamUniformIterator(StreamUniformIterator<T> remoteIterator)
      : base(remoteIterator.Stream.StreamedType, remoteIterator)
    {
      _Remote = remoteIterator;
    }

    /// <summary>
    /// Leaves _Remote null; OnDeserialization fills it in afterwards.
    /// </summary>
    public LocalStreamUniformIterator(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }


    /// <summary>
    /// Excluded from serialization, so it has to be rebuilt after deserialization.
    /// </summary>
    [NonSerialized]
    private StreamUniformIterator<T> _Remote;

    protected override void ClearRemote()
    {
      _Remote = null;
      base.ClearRemote();
    }

    protected override ValueStream BuildStream()
    {
      // A transparent proxy means the remote iterator sits behind a remoting boundary, and a null
      // one has been cleared; either way the base stream is used instead of reading directly.
      if (RemotingServices.IsTransparentProxy(_Remote) || _Remote == null)
      {
        return base.BuildStream();
      }

      ValueStream s = new FilterStream(this);
      return s;
    }

    private class FilterStream : DelegatingValueStream
    {
      public FilterStream(LocalStreamUniformIterator<T> parent)
        : base(parent)
      {
        // Needs a non-null _Remote, which BuildStream checks before it constructs this stream.
        _ParentStream = parent._Remote.Stream;
        // Cached so that StreamedType still answers after InnerClearRemote nulls the parent
        // stream.
        _StreamedType = _ParentStream.StreamedType;
      }

      private ServerPropertyStream _ParentStream;
      private readonly TypeInfo _StreamedType;


      protected sealed override PropertyStream DelegateStream
      {
        get { return _ParentStream; }
      }

      public override void Align()
      {
        CheckClosed();
        if (_ParentStream != null)
        {
          _ParentStream.Align();
        }
      }

      protected sealed override void InnerClearRemote()
      {
        _ParentStream = null;
        base.InnerClearRemote();
      }

      protected sealed override int InnerRead(byte[] buffer, int index, int length)
      {
        int read = 0;

        // Once cleared, every read returns 0 bytes.
        if (_ParentStream != null)
        {
          try
          {
            read = _ParentStream.Read(buffer, index, length);
          }
          catch
          {
            // Puts this stream into an aborted state before the original exception goes on to the
            // caller.
            Abort();
            throw;
          }
          // Checked after each successful read, so the read that reaches the end also marks this
          // stream done.
          if (_ParentStream.EndOfStream)
          {
            SetDone();
          }
        }

        return read;
      }

      public override TypeInfo StreamedType
      {
        get
        {
          CheckClosed();
          return _StreamedType;
        }
      }

      public override int Read(IList<FieldBuffer> buffers, int count)
      {
        CheckClosed();
        // A zero count, a finished stream or a cleared parent all return 0 without touching the
        // parent.
        if (count == 0 || IsDone || _ParentStream == null)
          return 0;

        int read;
        try
        {
          read = _ParentStream.Read(buffers, count);
        }
        catch
        {
          Abort();
          throw;
        }

        if (_ParentStream.EndOfStream)
        {
          SetDone();
        }
        return read;
      }

      /// <summary>
      /// Forward-only: Length, SetLength, Seek and Position all throw NotSupportedException.
      /// </summary>
      public override bool CanSeek
      {
        get { return false; }
      }

      public override long Length
      {
        get { throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.OperationNotSupported); }
      }

      public override void SetLength(long value)
      {
        throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.OperationNotSupported); 
      }

      public override long Seek(long offset, SeekOrigin origin)
      {
        throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.OperationNotSupported); 
      }

      public override long Position
      {
        get
        {
          throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.OperationNotSupported); 
        }
        set
        {
          throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.OperationNotSupported); 
        }
      }
    }


    public override void OnDeserialization(Object sender)
    {
      base.OnDeserialization(sender);
      // The cast throws if the restored Remote is not a StreamUniformIterator<T>.
      _Remote = (StreamUniformIterator<T>)Remote; // cache
    }
  }

}
