/*
 * Declares a disposable, cloneable source that reports a property type and opens a plain Stream
 * for an Identifier.
 */
using System;
using System.IO;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ScanningModel.CodecsFramework
{
    public interface IStreamingProperties : ICloneable, IDisposable
    {
        TypeInfo PropertyType { get; }

        Stream OpenStream(Identifier location);
    }
}
