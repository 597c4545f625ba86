/*
 * Exposes SDB scan files through the data management service interfaces. The reader advertises one
 * readable format, checks a location against that description, maps the URL to a local file and
 * returns a property container for it. The container opens the file once, only to learn which
 * optional fields it holds. Each call to GetProperties opens a separate SdbScanReader that walks
 * the file scanline by scanline and yields one record per valid point. An iterator and its
 * container share one lock and the container's disposed flag, so disposing the container makes its
 * iterators throw when they next check their status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Codecs.Sdb.Native;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PrivateUtilities;
using SelviZa.PointCloudEngine.PrivateConverters;

using ApiDataManagementException = SelviZa.ApiFramework.DataManagement.DataManagementException;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.PointCloudEngine.Codecs.Sdb {
  /// <summary>
  /// Reader of SDB format data, usually something like: //unc/unc-servername/folder/name.sdb.
  /// </summary>
  [Obfuscation(Exclude=true, ApplyToMembers=false)]
  [LicenseProvider(typeof(SelviZa.Licensing.AuthorizationComponent))]
  public class SdbReader : MarshalByRefObject, IRReader {
    /// <summary>
    /// Built once in the static constructor and shared by every SdbReader instance.
    /// </summary>
    private static readonly NVImplementationIdentifier _ImplemenationId;
    private static readonly ICollection<NVPersistentFormatType> _ReadableFormats;

    /// <summary>
    /// Describes a single format, "sdb" version 1.0.0.0. Location3D and GridIndex2D are required
    /// fields, and Intensity and Color are optional. This matches what PropertyTypeFromSdb adds per
    /// file.
    /// </summary>
    static SdbReader() {
      _ReadableFormats =
        (ICollection<NVPersistentFormatType>)ValueTypeCollectionBuilder.CreateCollection(
          TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatType>)));
        NVPersistentFormatType formatType = new NVPersistentFormatType();
        formatType.FormatName = (Identifier)"sdb";
        formatType.FormatDescription = "SelviZa SDB Reader";
        formatType.SupportedVersions =
          (ICollection<NVPersistentFormatVersion>)ValueTypeCollectionBuilder.CreateCollection(
            TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatVersion>)));
          NVPersistentFormatVersion version = new NVPersistentFormatVersion();
          version.VersionId = new Identifier("1.0.0.0");
          version.Aggregates = new NVImplementationType[0];
          version.Extends = new NVImplementationType[0];
          ApiFramework.Properties.MutableTypes.NVStoredType storedType = new ApiFramework.Properties.MutableTypes.NVStoredType();
          storedType.RequiredFields =
            (IList<FieldDescription>)ValueTypeCollectionBuilder.CreateCollection(
              TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
            storedType.RequiredFields.Add(WellKnownFields.Location3DProperty);
            storedType.RequiredFields.Add(WellKnownFields.GridIndex2DProperty);
          storedType.KnownOptionalFields =
            (IList<FieldDescription>)ValueTypeCollectionBuilder.CreateCollection(
              TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
            storedType.KnownOptionalFields.Add(WellKnownFields.IntensityProperty);
            storedType.KnownOptionalFields.Add(WellKnownFields.ColorProperty);
          version.StoredType = storedType;
          version.LocationTemplates = 
            (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(
              TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>)));
            // This location template and the "sdb" extension sit in the description that CanRead
            // passes to ServiceStringMatcher.
            version.LocationTemplates.Add(new Identifier("file:///**/*.*"));
          version.Extensions = 
            (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(
              TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>)));
            version.Extensions.Add(new Identifier("sdb"));
          formatType.SupportedVersions.Add(version);
        _ReadableFormats.Add(formatType);
      _ImplemenationId = new NVImplementationIdentifier();
      _ImplemenationId.ImplementationTypeName = (Identifier)"SelviZa.Reader.IRProperties3D.Sdb";
      _ImplemenationId.ImplementationVersion = new Identifier("1.0.0.0");
    }

    private readonly NVDataManagementServiceDescription _Description =
      new NVDataManagementServiceDescription();

    /// <summary>
    /// Creates a new SDB reader.
    /// </summary>
    /// <param name="uniqueId">Class unique identifier</param>
    /// <param name="config">The configuration node defining the class to be instantiated</param>
    public SdbReader(Identifier uniqueId, ConfigurationElement config) {
      // Every instance's description points at the same static formats collection and
      // implementation id rather than at copies of them.
      _Description.UniqueId = uniqueId;
      _Description.Description = "SelviZa SDB Reader";
      _Description.Implementation = _ImplemenationId;
      _Description.ReadableFormats = _ReadableFormats;
    }

    /// <summary>
    /// Retrieves a <see cref="NVRemotableServiceDescription"/> instance that holds the service description. 
    /// </summary>
    public NVRemotableServiceDescription RemotableServiceDescription {
      // Returns a clone, so callers cannot change the description that CanRead matches against.
      get { return (NVRemotableServiceDescription)_Description.Clone(); }
    }

    /// <summary>
    /// Retrieves the <see cref="IRLocated"/> instance from the specified location.
    /// </summary>
    /// <param name="location">
    /// A well formed <see cref="Identifier"/> for the location.
    /// </param>
    /// <param name="hints">
    /// An <see cref="NVElementaryNamedValues"/> holding a collection of hints.
    /// </param>
    /// <returns>
    /// The <see cref="IRLocated"/> instance from the specified location.
    /// </returns>
    public IRLocated Read(Identifier location, NVElementaryNamedValues hints) {
      if (location == null) {
        throw new ApiDataManagementException("No location is specified");
      }
      // The location must match the advertised format before it is turned into a file name, so
      // unmatched locations fail with a data management exception rather than a file error.
      if (!CanRead(location)) {
        throw new ApiDataManagementException("Cannot read data at " + location);
      }

      string fileName = UrlFileName.UrlToFileName(location.EscapedForm);
      FileInfo info = new FileInfo(fileName);
      if (!info.Exists) {
        throw new ApiDataManagementException("Cannot find data at " + location);
      }

      // The constructor opens the file to read its field layout, so an unreadable file can still
      // fail here even after the existence check.
      return new SdbProperties3D(location, fileName);
    }

    /// <summary>
    /// Determines whether the specified location is capable of being read.
    /// </summary>
    /// <param name="location">
    /// A well formed <see cref="Identifier"/> for the location.
    /// </param>
    /// <returns>
    /// <c>true</c> if the specified location is capable of being read; otherwise, <c>false</c>.
    /// </returns>
    public bool CanRead(Identifier location) {
      // A null location gives false instead of throwing; Read handles the null case itself with
      // its own exception.
      return (location == null)
               ? false
               : ServiceStringMatcher.IsComponentReadMatch(location, _Description);
    }
  }

  #region private classes : SdbProperties3d

  /// <summary>
  /// An internal implementation class to accessing an SDB file as if it was a (Intensity, Location3D, Color)
  /// property container
  /// </summary>
  internal class SdbProperties3D :
    MarshalByRefObject,
    IRProperties3D {

    private readonly Identifier _Location;
    private readonly string _FileName;
    /// <summary>
    /// Set by Dispose under _Lock; iterators read it through CheckDisposed while holding the same
    /// lock.
    /// </summary>
    private bool _IsDisposed;
    private readonly TypeInfo _PropertyType;
    protected void CheckDisposed() {
      if (_IsDisposed) {
        throw new ObjectDisposedException(_Location.ToString());
      }
    }

    private readonly object _Lock = new object();

    /// <summary>
    /// The reader is opened only to derive the property type and is closed straight away. Iterators
    /// reopen the file by name.
    /// </summary>
    public SdbProperties3D(Identifier location, string fileName) {
      _Location = location;
      _FileName = fileName;  // The filename has been validated for existence by the Reader service

      SdbScanReader sdbTest = new SdbScanReader(fileName);
      _PropertyType = SdbPropertiesIterator.PropertyTypeFromSdb(sdbTest);
      sdbTest.Close();
    }

    /// <summary>
    /// Only marks the container disposed. Iterators keep their own file open until Close is called
    /// on them.
    /// </summary>
    public void Dispose() {
      lock (_Lock) {
        _IsDisposed = true;
      }
    }

    public object Clone() {
      lock (_Lock) {
        CheckDisposed();
        // Shallow copy; passing false means the copy does not keep the original's remoting
        // identity. The copy shares _Lock but has its own disposed flag.
        return MemberwiseClone(false);
      }
    }

    public Identifier Location {
      get {
        lock (_Lock) {
          CheckDisposed();
          return _Location;
        }
      }
    }

    public TransactionSupportType TransactionSupportType {
      get {
        lock (_Lock) {
          CheckDisposed();
          return TransactionSupportType.Volatile;
        }
      }
    }

    public NVElementaryNamedValues IntrinsicMetadata {
      get {
        lock (_Lock) {
          CheckDisposed();
          // A new, empty metadata set is built on each call.
          return new NVElementaryNamedValuesEx();
        }
      }
    }

    public Identifier MasterLocation {
      // Goes through Location, so it also throws once the container is disposed.
      get { return Location; }
    }

    public TypeInfo PropertyType {
      get {
        lock (_Lock) {
          CheckDisposed();
          // Cloned so a caller cannot add fields to the type that records are built from.
          return (TypeInfo)_PropertyType.Clone();
        }
      }
    }

    /// <summary>
    /// Each call creates an independent iterator with its own SdbScanReader positioned at the first
    /// valid point.
    /// </summary>
    public IVUniformIterator<NVPrimitiveNamedValuesEx> GetProperties() {
      lock (_Lock) {
        CheckDisposed();
        return 
          new LocalUniformIterator<NVPrimitiveNamedValuesEx>(
            _PropertyType, 
            new SdbPropertiesIterator(this));
      }
    }

    #region Private class SdbPropertiesIterator
    class SdbPropertiesIterator : IRemoteUniformIterator {
      /// <summary>
      /// Field slots must follow the AddField order in PropertyTypeFromSdb: location 0, grid 1,
      /// then intensity and color take the next free slots.
      /// </summary>
      const int _LocationIndex = 0;
      const int _Grid2DIndex = 1;

      /// <summary>
      /// Raw intensity is multiplied by 65535 and then shifted by -32768 to reach a short; see
      /// GetCurrentRecord.
      /// </summary>
      const int _IntensityOffset = -32768; // Change this if we decide to make Intensity a protocol rather than hard-coded
      const double _IntensityUnscale = 65535.0; // Change this if we decide to make Intensity a protocol rather than hard-coded
      static readonly double _IntensityScale = 1.0 / _IntensityUnscale;
      static SdbPropertiesIterator() {
        // If multiplying back by the unscale rounds above 1 in float, the scale drops to 1/65536
        // so that the product stays at or below 1.
        if ((float)(_IntensityUnscale * _IntensityScale) > 1f) {
          _IntensityScale = (1.0 / 65536.0);
        }
      }

      private bool _IsClosed;
      private readonly SdbProperties3D _Parent;
      private readonly double[] _Transform = new double[16];
      /// <summary>
      /// Column number of the scanline now buffered; it becomes the grid X.
      /// </summary>
      private int _CurScanline;
      /// <summary>
      /// Position inside the buffered scanline; -1 right after a load, before the first advance.
      /// </summary>
      private int _CurScanIndex;
      /// <summary>
      /// Count returned by CurrentData; positions at or above it are past the scanline's data.
      /// </summary>
      private int _MaxScanIndex;
      private int _RecordsRead;
      private readonly int _RowCount;
      private readonly int _ColCount;
      private readonly SdbScanReader _Reader;
      private bool _CurrentScanlineIsValid;
      private readonly TypeInfo _PropertyType;
      private readonly float[] _PointBuffer;
      private readonly bool[] _Valids;
      private readonly float[] _IntensityBuffer;
      private readonly byte[] _ColorBuffer;
      private readonly int _IntensityIndex = -1;
      private readonly int _ColorIndex = -1;

      // Allow us to query a property type from an opened Sdb file before we donate it to SdbScanReader as a param
      public static TypeInfo PropertyTypeFromSdb(SdbScanReader reader) {
        TypeInfo propertyType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));

        propertyType.AddField(WellKnownFields.Location3DProperty);
        propertyType.AddField(WellKnownFields.GridIndex2DProperty);
        if (reader.HasIntensity()) {
          propertyType.AddField(WellKnownFields.IntensityProperty);
        }
        if (reader.HasColors()) {
          propertyType.AddField(WellKnownFields.ColorProperty);
        }
        return propertyType;
      }
      public SdbPropertiesIterator(SdbProperties3D parent) {
        _Parent = parent;

        _Reader = new SdbScanReader(_Parent._FileName);
        if (!_Reader.IsOpen()) {
          // genrally we never get here as we've already checked the filename in SdbProperties3D() ctor  
          throw new IllegalArgumentException("filename");
        }

        _PropertyType = PropertyTypeFromSdb(_Reader);

        _Reader.GetTransform(_Transform);

        _RowCount = _Reader.GetRows();
        _ColCount = _Reader.GetColumns();
        // One scanline holds up to _RowCount points, with three floats per point and three color
        // bytes per point.
        _PointBuffer = new float[_RowCount * 3];
        _Valids = new bool[_RowCount];

        // Mirrors PropertyTypeFromSdb. Color gets index 2 when there is no intensity and 3 when
        // there is.
        int indexCount = 2; // Location and Grid indexes
        if (_Reader.HasIntensity()) {
          _IntensityBuffer = new float[_RowCount];
          _IntensityIndex = indexCount++;
        }

        if (_Reader.HasColors()) {
          _ColorBuffer = new byte[_RowCount * 3];
          _ColorIndex = indexCount++;
        }

        // Primes the iterator so that it already rests on the first valid point; GetCurrentRecord
        // reads the current point and then advances.
        ReadNextScanline();
        AdvanceToNextValidRecord();
      }

      /// <summary>
      /// Checked on every HasNext, so closing the iterator or disposing the container both end
      /// iteration with ObjectDisposedException.
      /// </summary>
      void CheckStatus() {
        if (_IsClosed) {
          throw new ObjectDisposedException("Iterator for " + _Parent._Location);
        }

        // Map system dispose (from the ctor) to this iterator
        lock (_Parent._Lock) {
          _Parent.CheckDisposed();
        }
      }
      private void ReadNextScanline() {
        // When MoveForward fails, the buffers are left as they were and _CurrentScanlineIsValid
        // stays false, which ends iteration.
        _CurrentScanlineIsValid = _Reader.MoveForward();
        if (_CurrentScanlineIsValid) {
          _MaxScanIndex =
            _Reader.CurrentData(_PointBuffer, _IntensityBuffer, _ColorBuffer, _Valids);
          _CurScanIndex = -1; // Because we advance next
          _CurScanline = _Reader.CurrentColumn();
        }
      }
      // Returns false when no more valid items are in the scans
      private bool AdvanceToNextValidRecord() {
        // Skips invalid points and whole scanlines with no valid points. Example: with
        // _MaxScanIndex 3 and valid flags false, true, the loop stops at index 1; after index 2 it
        // runs out and loads the next scanline.
        while (_CurrentScanlineIsValid) {
          _CurScanIndex++;
          if (_CurScanIndex >= _MaxScanIndex) {
            ReadNextScanline();
          } else if (_Valids[_CurScanIndex]) {
            break;
          }
        }
        return _CurrentScanlineIsValid;
      }

      NVPrimitiveNamedValuesEx GetCurrentRecord() {
        // Null marks the end, which lets GetMultiNext and GetNextBytes stop early.
        if (!_CurrentScanlineIsValid) {
          return null;
        }

        NVPrimitiveNamedValuesEx record =
          new NVPrimitiveNamedValuesEx(_PropertyType);

        // Points are packed x, y, z, so point 5 starts at float 15.
        int pointIndex = _CurScanIndex * 3;
        Point3D point =
          new Point3D(_PointBuffer[pointIndex], _PointBuffer[pointIndex + 1], _PointBuffer[pointIndex + 2]);
        record.SetValueByIndex(_LocationIndex, ConversionUtilities.Point3DToNVDouble3D(ref point));

        NVInt2D location = new NVInt2D();
        // The grid index is (scanline column, position within scanline).
        location.X = _CurScanline;
        location.Y = _CurScanIndex;
        record.SetValueByIndex(_Grid2DIndex, location);

        if (_IntensityBuffer != null) {
          float raw = _IntensityBuffer[_CurScanIndex];
          // Worked values: raw 0 gives -32768 and stays -32768 after rounding; raw 0.5 gives -0.5,
          // which rounds away from zero to -1; raw 1 gives 32767, and 32767.5 truncates back to
          // 32767.
          double unscaled = (raw * _IntensityUnscale) + _IntensityOffset;
          // Get an int value, rounded to minimise rounding errors, the round-trip is asymetric as the upscale
          //  has a fractional (finer) result
          short intensity = (short)(unscaled + ((unscaled < 0) ? -0.5 : 0.5));
          record.SetValueByIndex(_IntensityIndex, intensity);
        }

        if (_ColorBuffer != null) {
          int colorIndex = _CurScanIndex * 3;
          NVRgb rgb = new NVRgb();
            rgb.Red = _ColorBuffer[colorIndex];
            rgb.Green = _ColorBuffer[colorIndex + 1];
            rgb.Blue = _ColorBuffer[colorIndex + 2];
          record.SetValueByIndex(_ColorIndex, rgb);
        }

        _RecordsRead++;

        // Advancing after the record is built keeps the iterator one valid point ahead, so HasNext
        // stays accurate.
        AdvanceToNextValidRecord();
        return record;
      }

      /// <summary>
      /// Repeat calls do nothing, so the native reader is closed at most once.
      /// </summary>
      public void Close() {
        if (!_IsClosed) {
          _Reader.Close();
          _IsClosed = true;
        }
      }

      public bool HasNext {
        get {
          CheckStatus();
          // True while a scanline is loaded and positioned on a valid point.
          return _CurrentScanlineIsValid && (_MaxScanIndex >= 0);
        }
      }

      /// <summary>
      /// Throws past the end rather than returning null; the null return is used only inside the
      /// batch methods.
      /// </summary>
      public object GetNext() {
        // Not thread safe, but let's not worry
        if (!HasNext) {
          throw new IteratorOutOfRangeException(
            "Iterator for \"" + _Parent.Location + "\" has gone past the end of the available data.");
        }
        return GetCurrentRecord();
      }

      /// <summary>
      /// HasNext is checked once up front. The loop then stops at count records or at the end, so
      /// the list may come back shorter than count.
      /// </summary>
      public System.Collections.IEnumerable GetMultiNext(int count) {
        if (!HasNext) {
          throw new IteratorOutOfRangeException(
            "Iterator for \"" + _Parent.Location + "\" has gone past the end of the available data.");
        }
        TypeInfo t =
          TypeInfoFactory.GetTypeInfo(typeof(IUniformValuesList<NVPrimitiveNamedValuesEx>));
        // The list's element type carries a clone of this file's property type, so its records
        // have the same fields.
        t.Parameter = (TypeInfo)_PropertyType.Clone();
        IUniformValuesList<NVPrimitiveNamedValuesEx> list =
          (IUniformValuesList<NVPrimitiveNamedValuesEx>)ValueTypeCollectionBuilder.CreateCollection(t, count);

        for (int i = 0; i < count; ++i) {
          NVPrimitiveNamedValuesEx next = GetCurrentRecord();
          if (null == next) { break; }
          list.Add(next);
        }
        return list;
      }

      public byte[] GetNextBytes(int count) {
        if (!HasNext) {
          throw new IteratorOutOfRangeException(
            "Iterator for \"" + _Parent.Location + "\" has gone past the end of the available data.");
        }
        // Records are serialized one after another. ToArray runs after the serializer's using
        // block has disposed it, so every write has finished.
        MemoryStream stream = new MemoryStream();
        using (PrimitiveNamedValuesSerializer pnvImpl = new PrimitiveNamedValuesSerializer(stream)) {
          for (int i = 0; i < count; ++i) {
            NVPrimitiveNamedValuesEx next = GetCurrentRecord();
            if (null == next) { break; }
            pnvImpl.Write(next);
          }
        }
        return stream.ToArray();
      }

      /// <summary>
      /// Fills slots from index 0 while data remains and returns the number filled. Slots past the
      /// end keep their previous contents.
      /// </summary>
      public int FillNext(IUniformValuesListBase blanksToFill) {
        int count = blanksToFill.Count;
        int actual = 0;

        IUniformValuesList<NVPrimitiveNamedValuesEx> list =
          (IUniformValuesList<NVPrimitiveNamedValuesEx>)blanksToFill;
        // HasNext is checked for each slot, so disposal is detected mid-fill. With count 0 no
        // check is made and 0 is returned.
        for (int extra = 0; extra < count; ++extra) {
          if (HasNext) {
            list[extra] = GetCurrentRecord();
            actual++;
          }
        }
        return actual;
      }
    }
    
    #endregion
  }
  #endregion
}
