/*
 * Wraps a property stream and returns the wrapped stream.
 */
using SelviZa.ApiFramework.Core;

namespace CsUtility
{
    public interface IWrapPropertyStream
    {
        PropertyStream Wrap(PropertyStream stream);
    }
}
