using System;
using System.IO;

using SelviZa.Exceptions;

namespace SelviZa.IO {
  /// <summary>
  /// This class can be used to run a method which can throws specific exceptions.
  /// As long as the exception is thrown, the method is retried.
  /// </summary>
  public partial class RetryLoop<T> where T : Exception {
    private readonly int _MaxAttempts;
    /// <summary>
    /// The maximum waiting time in ms between to retries
    /// </summary>
    private readonly int _DelayInMS;

    /// <summary>
    /// Create a Standard RetryLoop
    /// maxAttempts = 5
    /// delay = 200ms
    /// </summary>
    public RetryLoop() : this(5, 200) { }

    /// <summary>
    /// Construct a RetryLoop.
    /// </summary>
    /// <param name="maxAttempts">The maximum number of retries</param>
    /// <param name="delayInMS">The maximum waiting time in ms between to retries</param>
    public RetryLoop(int maxAttempts, int delayInMS) {
      // Both values must be at least 1. A zero attempt count or a zero delay is rejected here
      // rather than clamped.
      if(maxAttempts <= 0) throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("maxAttempts");
      if(delayInMS <= 0) throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("delayInMS");
      _MaxAttempts = maxAttempts;
      _DelayInMS = delayInMS;
    }

    /// <summary>
    /// There may be exceptions that are of base type T but must not cause a retry loop.
    /// Implement this exception in the inherited class
    /// </summary>
    public virtual bool FilterException(T e) { return true; }

    /// <summary>
    /// Delegate signature when executing a method that has a return value
    /// </summary>
    public delegate object WithReturn();
    /// <summary>
    /// Delegate signature when executing a method without a return value
    /// </summary>
    public delegate void  WithoutReturn();

    ///<summary>
    /// Run a method which can throw an exception of type T.
    /// If an exception of type T is thrown, the method is retried.
    ///</summary>
    public void Run(RetryLoop<T>.WithoutReturn method) {
      // Wraps the void method in a lambda that returns null, so both delegate kinds go through the
      // single generic Run.
      Run<object>(new WithReturn(() => { method(); return null; }));
    }

    ///<summary>
    /// Run a method which can throw an exception of type T and return its result.
    /// If an exception of type T is thrown and passes <see cref="FilterException"/>, the method is
    /// retried after the delay; after the last attempt the exception is rethrown.
    ///</summary>
    public TResult Run<TResult>(RetryLoop<T>.WithReturn method) {
      for (int attempt = 1; ; attempt++) {
        try {
          return (TResult)method();
        } catch (T e) {
          if (attempt >= _MaxAttempts || !FilterException(e)) throw;
        }
        System.Threading.Thread.Sleep(_DelayInMS);
      }
    }
  }
  /// <summary>
  /// Implement a class that retries commands of T type IOException
  /// </summary>
  public class FileRetryLoop : RetryLoop<IOException> {
    /// <summary>
    /// Create a Standard RetryLoop
    /// maxAttempts = 5
    /// delay = 200ms
    /// </summary>
    public FileRetryLoop () : this(5, 200) { }

    /// <summary>
    /// Construct a RetryLoop.
    /// </summary>
    /// <param name="maxAttempts">The maximum number of retries</param>
    /// <param name="delayInMS">The maximum waiting time in ms between to retries</param>
    public FileRetryLoop(int maxAttempts, int delayInMS) : base(maxAttempts, delayInMS) {}

    /// <summary>
    /// There may be exceptions that are of base type T but must not cause a retry loop.
    /// </summary>
    public override bool FilterException(IOException e) {
      // Only FileNotFoundException is rejected, because a missing file will not appear by
      // retrying. Every other IOException subtype passes the filter.
      return !( e is FileNotFoundException);
    }
    /// <summary>
    /// Delete a file
    /// </summary>
    public void Delete(string fileName) {
      Run(() => { File.Delete(fileName); });
    }
    /// <summary>
    /// Open a file
    /// </summary>
    public FileStream OpenRead(string fileName) {
      // The caller owns the returned stream and must dispose it.
      return Run<FileStream>(() => File.OpenRead(fileName));
    }
    /// <summary>
    /// Open a file
    /// </summary>
    public FileStream OpenWrite(string fileName) {
      // File.OpenWrite does not truncate, so writing fewer bytes than the file holds leaves the
      // old tail in place.
      return Run<FileStream>(() => File.OpenWrite(fileName));
    }

    /// <summary>
    /// Get wether to use the read only attribute.
    /// </summary>
    public bool GetReadOnlyMode(string fileName) {
      return Run<bool>(() => InnerGetReadOnly(fileName));
    }

    /// <summary>
    /// Set wether to use the read only attribute.
    /// </summary>
    public void SetReadOnlyMode(string fileName, bool readOnly) {
      Run(() => InnerSetReadOnly(fileName, readOnly));
    }
    /// <summary>
    /// Create the directory for a file
    /// </summary>
    public void CreateDirectoryForFile(string fileName) {
      string dir = Path.GetDirectoryName(fileName);
      // The existence check happens once, outside the retry. Only the creation itself is retried.
      if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
        Run(() => Directory.CreateDirectory(dir));
      }
    }


    /// <summary>
    /// Reads and rewrites the attributes so that only ReadOnly changes. If the file is missing,
    /// GetAttributes throws FileNotFoundException, which FilterException does not let through for a
    /// retry.
    /// </summary>
    private static void InnerSetReadOnly(string fileName, bool readOnly) {
      FileAttributes fa = File.GetAttributes(fileName);
      if (readOnly) {
        // Add the read only flag
        if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) { return; } // no change required
        // Normal cannot be combined with other flags, so it is cleared before ReadOnly is added.
        fa = fa & ~FileAttributes.Normal;
        fa |= FileAttributes.ReadOnly;
        File.SetAttributes(fileName, fa);
        return;
      } 
      
      // No readOnly requested ...
      if ((fa & FileAttributes.ReadOnly) != FileAttributes.ReadOnly) { return; } // no change required
      fa = fa & ~FileAttributes.ReadOnly;
      // Normal is only valid on its own. If ReadOnly was the only flag, clearing it leaves 0, so
      // Normal is set; ReadOnly|Archive becomes just Archive.
      if (fa == 0) { fa |= FileAttributes.Normal; } // normal is alone in combination!
      File.SetAttributes(fileName, fa);
    }

    private static bool InnerGetReadOnly(string fileName) {
      FileAttributes fa = File.GetAttributes(fileName);
      return ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
    }
  }
}
