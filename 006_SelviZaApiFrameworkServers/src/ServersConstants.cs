/*
 * Fixed server values: the identifier of the in-process remotable service manager, which the
 * remote worker matches against configured URLs, and a colon separator.
 */
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Servers
{
  public static class ServersConstants
  {
    public static Identifier LocalRemotableServiceManagerUrl
    {
      get
      {
        return _LocalRemotableServiceManagerUrl;
      }
    }

    public static string RemotableIdSuffixSeparator
    {
      get
      {
        return ":";
      }
    }

    private static readonly Identifier _LocalRemotableServiceManagerUrl =
      (Identifier)"mem:///localmanager";
  }
}
