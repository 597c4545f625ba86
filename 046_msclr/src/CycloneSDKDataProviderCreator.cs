/*
 * Picks and drives byte-array enumerators that feed delegated streams of image and point data. The
 * creator asks a native call for the provider name of an identifier and matches it, ignoring case,
 * against the definition names. It returns a new enumerator bound to that identifier, or null when
 * the name is null or unmatched. The two point-property enumerators share a base whose MoveNext
 * starts an asynchronous producer on first use and then takes blocks from a limited queue,
 * treating a null or empty block as the end. The per-face provider owns native scanworld and
 * cube-map pointers that disposal frees.
 */
using System.Runtime.InteropServices;


using System;
using System.Collections.Generic;

/// <summary>
/// This is the CycloneSDK's Data Provider Creator, that allows the library to produce
/// Identifier specific value enumerators that can be used when producing models. The 
/// Identifier determines which template specific enumerator to return.
/// </summary>
public class CycloneSDKDataProviderCreator : SelviZa.ScanningModel.CodecsFramework.IDelegatedDataProviderCreator
{
  /// <summary>
  /// Tests run in order and the first match wins. The scanworld and point-set names of each kind
  /// resolve to the same class, so "irrgbimage" in lower case still yields the RGB provider.
  /// </summary>
  public virtual IEnumerator<Byte[]> GetEnumerator(SelviZa.ApiFramework.Core.Identifier identifier)
  {
    // A null name skips every comparison and falls through to the null return.
    String providerName = NativeMethods.CycGetDelegatedDataProviderName(identifier.Id);

    //Check the provider name to determine what data to return
    if (providerName != null)
    {
      if (String.Compare(providerName, CycloneSDKDataProviderDefinitions.IRRgbImageName, true) == 0)
      {
        return new CyRgbImageSimpleProvider(identifier);
      }
      else if (String.Compare(providerName, CycloneSDKDataProviderDefinitions.IRTruviewPointSetProperties3DName, true) == 0)
      {
        return new CyTruViewProperties3DProvider(identifier);
      }
      else if (String.Compare(providerName, CycloneSDKDataProviderDefinitions.IRTruviewScanworldProperties3DName, true) == 0)
      {
        return new CyTruViewProperties3DProvider(identifier);
      }
      else if (String.Compare(providerName, CycloneSDKDataProviderDefinitions.IRScanworldProperties3DName, true) == 0)
      {
        return new CyProperties3DProvider(identifier);
      }
      else if (String.Compare(providerName, CycloneSDKDataProviderDefinitions.IRPointSetProperties3DName, true) == 0)
      {
        return new CyProperties3DProvider(identifier);
      }
      else if (String.Compare(providerName, CycloneSDKDataProviderDefinitions.IRScreenDepthPerFaceProperties3DName, true) == 0)
      {
        return new CyScreenDepthPerFaceProperties3DProvider(identifier);
      }
    }

    // Null rather than an empty enumerator marks an unknown provider name, so callers must test
    // the result before use.
    return null;
  }
}


/// <summary>
/// This is a simple implementation for a provider of RGB image data.
/// </summary>
partial class CyRgbImageSimpleProvider : IEnumerator<Byte[]>
{
  /// <summary>
  /// These are raw native pointers that the garbage collector does not track, so the explicit
  /// Dispose path is what clears the current state.
  /// </summary>
  public unsafe ImpDbObjRef* mpImageRef;
  public unsafe ImpReadTransaction* mpInnerTrans;
  public Int32 mImageLevel;
  public Byte[] mInnerArray;
  public unsafe ImpRgbData* mpLoadedRgbData;
  public Int32 mRows;
  public Int32 mColumns;
  public Int32 mInnerPixelIndex;
  private SelviZa.ApiFramework.Core.Identifier mInnerIdentifier;

  public virtual Byte[] Current
  {
    get
    {
      return mInnerArray;
    }
  }
  
  public virtual void Reset()
  {
    // Enumeration is one pass only; reading again needs a fresh enumerator from the creator.
    throw new NotSupportedException();
  }

  object System.Collections.IEnumerator.Current
  {
    get
    {
      return Current;
    }
  }

  /// <summary>
  /// The flag is marshalled as a one-byte bool, and state is cleared only when it is true, so a
  /// call with false does nothing.
  /// </summary>
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      ClearCurrent();
    }
  }

  public void Dispose()
  {
    Dispose(disposing: true);
    GC.SuppressFinalize(this);
  }

  public static Int32 FieldPackingLength = 3;
}

/// <summary>
/// This is the base class for property container value enumerators.
/// </summary>
abstract partial class CyProperties3DProviderBase : IEnumerator<Byte[]>
{
  protected unsafe ImpDbObjRef* mpPointSetRef;
  protected unsafe CyProperties3DAsyncDataProvider* asyncProvider;
  protected SelviZa.PrivateUtilities.IQueueWithLimit<Byte[]> mLimitedQueue;
  protected static Int32 LimitQueueMaxLength = 1;
  protected Byte[] mInnerArray;
  protected SelviZa.ApiFramework.Core.Identifier mInnerIdentifier;

  /// <summary>
  /// MoveNext reads asyncProvider and mLimitedQueue right after this call, so an override that
  /// leaves either of them null ends the enumeration at once.
  /// </summary>
  protected abstract void CreateAsyncProvider();

  public virtual Byte[] Current
  {
    get
    {
      Byte[] byteValue = mInnerArray;

      return byteValue;
    }
  }

  [return: MarshalAs(UnmanagedType.U1)]
  public virtual unsafe bool MoveNext()
  {
    // The async producer is created on the first call and kept for later calls; without it the
    // queue is unfed and the enumeration ends at once.
    if (asyncProvider == null)
    {
      this.CreateAsyncProvider();
    }
    if (asyncProvider != null)
    {
      SelviZa.PrivateUtilities.IQueueWithLimit<Byte[]> queue = mLimitedQueue;
      if (queue != null)
      {
        // BlockingRemove waits for the producer. The block is stored even when it is the end
        // marker, so after a false return Current holds that null or empty array; a 4096-byte
        // block gives true, and byte[0] gives false.
        Byte[] remove = queue.BlockingRemove();
        mInnerArray = remove;
        Boolean result;
        if (remove == null)
        {
          result = false;
        }
        else
        {
          result = (remove.Length != 0);
        }
        return result;
      }
    }
    // Reached only when no producer or queue exists; clearing mInnerArray keeps Current from
    // returning a stale block.
    mInnerArray = null;
    return false;
  }

  public virtual void Reset()
  {
    throw new NotSupportedException();
  }

  object System.Collections.IEnumerator.Current
  {
    get
    {
      return Current;
    }
  }

  /// <summary>
  /// Clears the current state only on the explicit Dispose path.
  /// </summary>
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      ClearCurrent();
    }
  }

  public void Dispose()
  {
    Dispose(disposing: true);
    GC.SuppressFinalize(this);
  }
}

partial class CyProperties3DProvider : CyProperties3DProviderBase
{
  public CyProperties3DProvider(SelviZa.ApiFramework.Core.Identifier identifier)
      : base(identifier)
  {
  }
}

partial class CyTruViewProperties3DProvider : CyProperties3DProviderBase
{
  public CyTruViewProperties3DProvider(SelviZa.ApiFramework.Core.Identifier identifier)
      : base(identifier)
  {
  }
}

/// <summary>
/// This is a provider for the TruView product.
/// </summary>
partial class CyScreenDepthPerFaceProperties3DProvider : IEnumerator<Byte[]>
{
  unsafe ImpDbObjRef* mpScanworldRef;
  private SelviZa.ApiFramework.Core.Identifier mInnerIdentifier;
  Byte[] mInnerArray;
  unsafe OffscreenScanworldCubeMap* mpOffscreen;
  Int32 mCurrentFaceIndex;
  Int32 mCurrentPointIndexInFace;
  Int32 mTotalPointIndex;

  /// <summary>
  /// Each pointer is copied and its field nulled before teardown, so a second call sees null and
  /// frees nothing twice. For each object the native destroy runs before Delete releases the
  /// memory.
  /// </summary>
  private unsafe void ClearState()
  {
    ImpDbObjRef* pScanworld = mpScanworldRef;
    mpScanworldRef = null;
    if (pScanworld != null)
    {
      NativeMethods.DestroyDbComponentRef((ImpDbComponentRef*)pScanworld);
      NativeMethods.Delete(pScanworld);
    }

    OffscreenScanworldCubeMap* pOffscreen = mpOffscreen;
    mpOffscreen = null;
    if (pOffscreen != null)
    {
      NativeMethods.DestroyOffscreenCubeMap(pOffscreen);
      NativeMethods.Delete(pOffscreen);
    }
  }

  public virtual Byte[] Current
  {
    get
    {
     return mInnerArray;
    }
  }

  public virtual void Reset()
  {
    throw new NotSupportedException();
  }

  object System.Collections.IEnumerator.Current
  {
    get
    {
      return Current;
    }
  }

  /// <summary>
  /// Native pointers are freed only when disposing is true, through the public Dispose.
  /// </summary>
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      ClearState();
    }
  }

  public void Dispose()
  {
    Dispose(disposing: true);
    GC.SuppressFinalize(this);
  }

  private static Int32 FieldPackingLength = 20;
}
