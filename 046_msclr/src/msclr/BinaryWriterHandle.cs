/*
 * Wraps a BinaryWriter so its lifetime follows this handle. Target returns the stored writer, and
 * Dispose disposes it only when it is not null. A call to Dispose(false) leaves the writer open.
 */
using System;
using System.IO;

namespace msclr
{
  /// <summary>
  /// Owns a binary writer and disposes it together with itself.
  /// </summary>
  internal class BinaryWriterHandle : IDisposable
  {
    private BinaryWriter m_handle;

    public BinaryWriterHandle(BinaryWriter writer)
    {
      m_handle = writer;
    }

    public BinaryWriter Target()
    {
      return m_handle;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        IDisposable disposable = m_handle;
        if (disposable != null)
        {
          disposable.Dispose();
        }
      }
    }

    public void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }
  }
}
