/*
 * Declares a disposable, cloneable opener that reports a property type and opens a
 * ServerPropertyStream for an Identifier.
 */
using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ScanningModel.CodecsFramework
{
    public interface IServerPropertyStreamOpener : IDisposable, ICloneable
    {
        TypeInfo PropertyType { get; }

        ServerPropertyStream OpenStream(Identifier location);
    }
}
