namespace SelviZa.ApiFramework.DataManagement.Utilities
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using System.Threading;
  using SelviZa.ApiFramework.Core;
  using SelviZa.Exceptions;

  #endregion Using Directives

  /// <summary>
  /// Use this class when you are collecting multiple exceptions.
  /// </summary>
  public class ExceptionAccumulator
  {
    #region Constructors

    public ExceptionAccumulator(ResourceInfoTuple tuple)
    {
      _Tuple = tuple;
    }

    #endregion Constructors

    #region Properties

    protected ResourceInfoTuple Tuple
    {
      get { return _Tuple; }
    }

    protected ICollection<KeyValuePair<Identifier, Exception>> Accumulated
    {
      get { return _Accumulated; }
    }

    private static IList<Type> Priority
    {
      get { return _Priority; }
    }

    private static MethodInfo GetConstructor(Type type)
    {
      // The factory is looked up by name through reflection; if the closed generic lacks a public
      // static ConstructFromResource(ResourceInfoTuple, object[]), GetMethod returns null and
      // Build fails on Invoke.
      Type generic = typeof(SyroNo<>).MakeGenericType(new[] { type });
      return generic.GetMethod("ConstructFromResource", new[] { typeof(ResourceInfoTuple), typeof(object[]) });
    }

    #endregion Properties

    #region Fields

    private readonly ResourceInfoTuple _Tuple;

    private IList<KeyValuePair<Identifier, Exception>> _Accumulated =
      new List<KeyValuePair<Identifier, Exception>>();
    /// <summary>
    /// Order matters: indexes 0 and 1 are the general fallbacks and GetPriority scans from index 2
    /// upwards, so inserting a type shifts every bucket.
    /// </summary>
    private static readonly Type[] _Priority =
            {
                    typeof(Exception),
                    typeof(DataManagementException),
                    typeof(IOFailureException),
                    typeof(UnexpectedFormatException),
                    typeof(BadLocationException),
                    typeof(ArgumentException)
            };

    #endregion Fields

    #region Methods

    /// <summary>
    /// Add a single <see cref="Exception"/> to the accumulator.
    /// </summary>
    /// <param name="service">The service generating the exception</param>
    /// <param name="e">The exception</param>
    public void Add(Identifier service, Exception e)
    {
      // Each exception is logged as it is added, even if Build later leaves it out of the message.
      LanmeRel.Log(e);
      Accumulated.Add(new KeyValuePair<Identifier, Exception>(service, e));
    }

    /// <summary>
    /// Create a final exception from the accumulator.
    /// The exception with the highest priority will be created, and a list of all exceptions
    /// will be included. Will return null if the accumulator contains no exceptions.
    /// </summary>
    /// <returns>An exception to be thrown</returns>
    public virtual Exception Build()
    {
      List<List<KeyValuePair<Identifier, Exception>>> priorities =
              new List<List<KeyValuePair<Identifier, Exception>>>();

      foreach (KeyValuePair<Identifier, Exception> pair in Accumulated)
      {
        // The index returned here is both the bucket in priorities and the position in _Priority,
        // so the two must stay aligned.
        int priority = GetPriority(pair.Value.GetType());

        while (priorities.Count <= priority)
          priorities.Add(null);

        if (priorities[priority] == null)
          priorities[priority] = new List<KeyValuePair<Identifier, Exception>>();

        priorities[priority].Add(pair);
      }

      // The lowest non-empty bucket wins; only exceptions of that bucket are listed in the final
      // message, the others are dropped from it.
      for (int i = 0; i < priorities.Count; i++)
        if (priorities[i] != null)
          return Build(priorities[i], _Priority[i]);

      // Reached only when nothing was added.
      return null;
    }

    /// <summary>
    /// Return the best exception type for the provided exception type.
    /// Prioritizing concrete exception types over inherited ones.
    /// </summary>
    /// <param name="exceptionType">type</param>
    /// <returns>index in _Priority</returns>
    protected virtual int GetPriority(Type exceptionType)
    {
      // Starts at 2 so the specific types are tested before the two general bases; within them the
      // first match in array order wins, so an exception deriving from two listed types takes the
      // earlier one.
      int ctr = 2;
      for (; ctr < Priority.Count; ++ctr)
        if (Priority[ctr].IsAssignableFrom(exceptionType))
          break;
      // No specific type matched: a DataManagementException falls back to 1, anything else to 0.
      if (ctr == Priority.Count)
      {
        //now compare to exception base types
        if (Priority[1].IsAssignableFrom(exceptionType))
          ctr = 1;
        else
          ctr = 0;
      }

      return ctr;
    }

    /// <summary>
    /// Build an aggregate exception
    /// </summary>
    /// <param name="messages">the <see cref="Exception"/> messages to aggregate</param>
    /// <param name="exceptionType">the exception type whose factory method ConstructFromResource is applied</param>
    /// <returns>the <see cref="Exception"/> generated</returns>
    protected virtual Exception Build(IList<KeyValuePair<Identifier, Exception>> messages, Type exceptionType)
    {
      MethodInfo factoryLevel = GetConstructor(exceptionType);

      // now aggregate
      System.Text.StringBuilder exceptionMessageText = new System.Text.StringBuilder();
      for (int i = 0; i < messages.Count; ++i)
      {
        // Each message starts on its own line, so the text begins with a line break, one entry per
        // accumulated exception.
        exceptionMessageText.AppendLine(); // line break
        exceptionMessageText.Append(StringTable.ComponentErrorFormat(Thread.CurrentThread.CurrentUICulture, messages[i].Key,
                                                    messages[i].Value.Message));
      }

      // The aggregated text is passed as the single format argument of the resource; static
      // method, so the target is null.
      return (Exception)factoryLevel.Invoke(null, new object[] { Tuple, new object[] { exceptionMessageText.ToString() } });
    }

    #endregion Methods
  }
}
