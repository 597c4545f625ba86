/*
 * A trace switch that, when its level allows, walks packed scan point records and can write them
 * to a dump file. SetScanlineInfo must run first: it derives the record size and the byte offsets
 * of row, column, X, Y, Z and intensity from a type description, and while the record size is zero
 * WriteScanline and DumpScanPoints return 0. WriteScanline samples records according to the switch
 * level and the max-show-points limit; DumpScanPoints writes every record as a text line to the
 * file set by SetDumpFile.
 */
using System;
using System.IO;
using System.Diagnostics;
using SelviZa.LinearAlgebra;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace CsUtility
{
    // ***************
    //   D b g T r a c e r
    // ***************
    internal class DbgTracer : TraceSwitch
    {
		public DbgTracer(string displayName, string description) : base (displayName, description)
        {
            // Five sample points per scanline unless SetMaxShowPoints changes it.
            _MaxShowPts = 5;
        }

		~DbgTracer()
		{
		}

		public static string GetLogFilepath()
		{
			// Reads the log file name from the first registered Debug listener, taken as the
			// default trace listener.
			DefaultTraceListener dtl = Debug.Listeners[0] as DefaultTraceListener;
			return dtl.LogFileName;
		}


        private int    _RecSize;
        private int    _RowOff;
        private int    _ColOff;
        private int    _XOff;
        private int    _YOff;
        private int    _ZOff;
        private int    _IntenOff;
        private int    _MaxShowPts;    // by default debug dump allows 5 sample pts per line
        private StreamWriter _DumpFile;

        public StreamWriter   DumpFile { get {return _DumpFile;} }

        public void SetDumpFile (string fpath)
        {
            // Any open dump file is closed before being replaced; a null or empty path leaves no
            // dump file, so DumpScanPoints writes nothing.
            if (_DumpFile != null)
            {
                _DumpFile.Close ();
                _DumpFile.Dispose ();
            }
            _DumpFile = null;
            if (string.IsNullOrEmpty (fpath))
                return;
            _DumpFile = new StreamWriter (fpath);
        }

        // override the default max shownum points.
        public void SetMaxShowPoints (int maxShowPts)
        {
            // Zero or a negative value turns off the jump to the last record in WriteScanline.
            _MaxShowPts = maxShowPts;
        }

        // ***************
        //   S e t S c a n l i n e I n f o
        // ***************
        public bool SetScanlineInfo (TypeInfo tinfo)
        {
            _RecSize   = 0;
            // Fields are reset first so that a null type info leaves the record size at 0, which
            // makes the scan methods return 0.
            _RowOff    = _ColOff = _XOff = _YOff = _ZOff = _IntenOff = 0;
            if (tinfo == null)
                return false;
            _RecSize = tinfo.GetBytePackingSize ();
            int covIdx   = tinfo.Fields.IndexOf (WellKnownFields.GridIndex2DProperty);
            int loc3DIdx = tinfo.Fields.IndexOf (WellKnownFields.Location3DProperty);
            int intenIdx = tinfo.Fields.IndexOf (WellKnownFields.IntensityProperty);
            _RowOff   = tinfo.GetBytePackingOffsetByIndex (covIdx);
            // The grid index holds two 4-byte integers, row then column, so the column sits 4
            // bytes after the row.
            _ColOff   = _RowOff + 4;
            _XOff     = tinfo.GetBytePackingOffsetByIndex (loc3DIdx);
            // The location holds three 8-byte doubles, so Y and Z follow X at 8 and 16 bytes.
            _YOff     = _XOff + 8;
            _ZOff     = _YOff + 8;
            _IntenOff = tinfo.GetBytePackingOffsetByIndex (intenIdx);
            return true;
        }

        // ***************
        //   W r i t e N a m e d V a l u e s
        //   Description of the named values will be written per named value element.
        //   Returns: the number of named value element
        // ***************
        public int WriteNamedValues (string label, string indent, NVElementaryNamedValues namedValues)
        {
            // Below Info the method does nothing and returns 0; otherwise it returns the number of
            // fields in the named values' type info.
            if (Level < TraceLevel.Info)
                return 0;

            int numFields = namedValues.TypeInfo.Fields.Count;
            for (int i = 0; i < numFields; i++)
            {
                FieldDescription fdesc = namedValues.TypeInfo.Fields[i];
                object value = namedValues.GetValueByIndex (i);
                if (value is ApiEnum)
                {
                    ApiEnum e = (ApiEnum) value;
                }
                else if (value is SelviZa.PointCloudEngine.Images.NVIntBox2D)
                {
                    SelviZa.PointCloudEngine.Images.NVIntBox2D intbox2d = (SelviZa.PointCloudEngine.Images.NVIntBox2D) value;
                }
                else if (value is SelviZa.PointCloudEngine.PointClouds.NVBox3D)
                {
                    SelviZa.PointCloudEngine.PointClouds.NVBox3D box3d = (SelviZa.PointCloudEngine.PointClouds.NVBox3D) value;
                }
                else if (value is NVPrimitiveNamedValues)
                {
                    NVPrimitiveNamedValues primNamedValues = (NVPrimitiveNamedValues) value;
                    int numFieldsX = primNamedValues.TypeInfo.Fields.Count;
                    for (int j = 0; j < numFieldsX; j++)
                    {
                        object valueX = primNamedValues.GetValueByIndex (j);
                    }
                }
            }
            return numFields;
        }

        // ***************
        //   W r i t e S c a n l i n e
        //   Returns: the number of recs written.
        // ***************
        public int WriteScanline (string label, byte[] bytes, int len)
        {
            if (Level < TraceLevel.Info)
                return 0;
            if (_RecSize <= 0)
                return 0;

            // At Info only the first record is visited; at Verbose the whole buffer of len bytes
            // is.
            int  end   = (Level == System.Diagnostics.TraceLevel.Info) ? _RecSize : len;
            int  row   = BitConverter.ToInt32 (bytes, _ColOff);
            int  numpt = 0;
            int  i     = 0;
            PolarConverter pconv = new PolarConverter ();

            // print only at most max num of typical sample points.
            for (; i < end; i += _RecSize)
            {
                numpt++;
                // When the count reaches the limit and more records remain, the index jumps to the
                // last record. With a limit of 5, 32-byte records and 320 bytes, records at 0, 32,
                // 64 and 96 are visited, then the fifth pass jumps from 128 to 288, the last one,
                // and the loop ends.
                if (_MaxShowPts > 0 && numpt == _MaxShowPts)
                {
                    // set to print only the last row or the last 5 pts.
                    if (i + _RecSize < end)
                        i = end - _RecSize;
                }

                int   covrow   = BitConverter.ToInt32 (bytes, i+_RowOff);
                double   x     = BitConverter.ToDouble (bytes, i+_XOff);
                double   y     = BitConverter.ToDouble (bytes, i+_YOff);
                double   z     = BitConverter.ToDouble (bytes, i+_ZOff);
                PolarPoint ppt = pconv.ToPolarPoint (x, y, z);
                // The polar angles come back in radians and are converted to degrees.
                float   theta  = Convert.ToSingle (ppt.Theta*180/Math.PI);
                float   phi    = Convert.ToSingle (ppt.Phi*180/Math.PI);
                float   dist   = Convert.ToSingle (ppt.R);
                short   inten  = BitConverter.ToInt16 (bytes, i+_IntenOff);
            }
            // Returns the count of records in range, for example 320 / 32 = 10 at Verbose and 1 at
            // Info, even though fewer may be visited.
            return (end/_RecSize);
        }

        public int DumpScanPoints (byte[] bytes, int len)
        {
            if (_RecSize <= 0)  // scanline info not available, just return.
                return 0;
            if (_DumpFile == null)
                return 0;

            int    i = 0;
            for (; i < len; i+=_RecSize)
            {
                int   covrow   = BitConverter.ToInt32 (bytes, i+_RowOff);
                int   covcol   = BitConverter.ToInt32 (bytes, i+_ColOff);
                double   x     = BitConverter.ToDouble (bytes, i+_XOff);
                double   y     = BitConverter.ToDouble (bytes, i+_YOff);
                double   z     = BitConverter.ToDouble (bytes, i+_ZOff);
                short   inten  = BitConverter.ToInt16 (bytes, i+_IntenOff);
                // Each record becomes one line of x y z intensity row column separated by spaces,
                // flushed after every line.
                _DumpFile.WriteLine (x + " " + y + " " + z + " " + inten + " " + covrow + " " + covcol);
                _DumpFile.Flush ();
            }
            // Returns len divided by the record size, for example 320 / 32 = 10.
            return (len/_RecSize);
        }   // DumpScanPoints

    };
}
