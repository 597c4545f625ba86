/*
 * Declares a remotable callback contract through which messages of three severities, each carried
 * as a single string, can be sent to a client.
 */
namespace SelviZa.TruViewPublish
{
    using SelviZa.ApiFramework.Core;
    using SelviZa.Exceptions;

    [TypeInfo ("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.ClientNotifier", 
        (TypeCategory)13,
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRClientNotifier : 
        IRRemotableInterface
    {
        void Info(string message);
        void Warning(string message);
        void Error(string message);
    }
}
