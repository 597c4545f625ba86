/// <summary>
/// Implements the client notifier with an Info method that discards every message.
/// </summary>
class TruViewClientNotifier : SelviZa.TruViewPublish.IRClientNotifier
{
  public virtual void Info(string message)
  {
  }
}
