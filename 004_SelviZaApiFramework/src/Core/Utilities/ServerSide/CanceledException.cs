/*
 * Exception type with only a parameterless constructor and no data of its own.
 */
namespace SelviZa.ApiFramework.Core.Utilities.ServerSide
{
  using System;

  public class CanceledException : Exception
  {
    public CanceledException() { }
  }
}
