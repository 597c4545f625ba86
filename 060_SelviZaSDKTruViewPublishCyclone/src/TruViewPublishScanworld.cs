/*
 * A scanworld that adds a screen depth buffer to the base scanworld's metadata, images and point
 * cloud. The constructor hands everything except the buffer to the base and keeps the buffer
 * itself. Disposal releases the base's resources first and then the buffer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.Cyclone;
using SelviZa.CyclonePrivate;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.ScanningModel;

namespace SelviZa.SDK.TruViewPublish.Cyclone
{
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
  public class TruViewPublishScanworld : Scanworld, IRDepthBufferScanworld, IDisposable, ICloneable
  {
    #region Public Constructors and Initializers
    public TruViewPublishScanworld(Identifier location,
                        NVElementaryNamedValues intrinsicMetadata,
                        TransactionSupportType transactionSupportType,
                        ICollection<NVPosedImages> images,
                        IRProperties3D pointCloud,
                        IRPropertyContainer screenDepthBuffer,
                        string              name) : base(location, intrinsicMetadata,
                                                           transactionSupportType,
                                                           images, pointCloud, name)
    {
      // The buffer is stored through the property, so a null argument leaves DepthBuffer null.
      DepthBuffer = screenDepthBuffer;
    }
    #endregion

    private IRPropertyContainer _ScreenDepthBuffer;

    #region Public Properties

    /// <summary>
    /// Gets or sets the screen depth buffer
    /// </summary>
    public IRPropertyContainer DepthBuffer
    {
      get
      {
        return _ScreenDepthBuffer;
      }

      set
      {
        _ScreenDepthBuffer = value;
      }
    }
    #endregion


    #region override functions
    protected override void Dispose(bool isDisposing)
    {
      // On the false path nothing is released, neither the base nor the buffer.
      if (!isDisposing)
      {
        return;
      }
      base.Dispose(true);
      // The buffer is disposed only when one is set, and the cast requires it to implement
      // IDisposable.
      if (null != _ScreenDepthBuffer)
      {
        ((IDisposable)_ScreenDepthBuffer).Dispose();
      }
      // Clearing the field means a second Dispose(true) skips the buffer, and DepthBuffer reads
      // null afterwards.
      _ScreenDepthBuffer = null;
    }

    #endregion

  }
}
