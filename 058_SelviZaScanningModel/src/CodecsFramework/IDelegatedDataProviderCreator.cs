/*
 * Declares a provider that, given an Identifier, hands back an enumerator over byte arrays.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ScanningModel.CodecsFramework
{
    public interface IDelegatedDataProviderCreator
    {
        System.Collections.Generic.IEnumerator<byte[]> GetEnumerator(Identifier identifier);
    }
}
