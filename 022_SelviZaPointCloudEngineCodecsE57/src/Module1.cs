/*
 * Wraps native pointers in managed classes: a reference-counted owner (LGSPCEAE1), a per-index
 * view that lazily opens a native object from that owner (LGSPCEAJ4), a descriptor holding a
 * native pointer (LGSPCEDV), and small immutable value holders. The view fetches its descriptor
 * from the owner in its constructor and creates its native object on the first IsValid call. Only
 * after that can Properties return an LGSPCEMI. In LGSPCEAE1, every access to the count takes a
 * lock on _Object. A negative count marks the object closed, after which Reference and Dereference
 * return without effect and GetHandle throws.
 */
using System;

namespace SelviZa.PointCloudEngine.Codecs.E57.Native
{
    public unsafe class LGSPCEAIK : SelviZa.Exceptions.LGException
    {
        public LGSPCEAIK()
        {
        }
    }

    /// <summary>
    /// Thrown by LGSPCEAJ4.Properties when it is read before IsValid has created the native object.
    /// </summary>
    public unsafe class LGSPCEDG : SelviZa.Exceptions.LGException
    {
        public LGSPCEDG()
        {
        }
    }

    public unsafe partial class LGSPCEAE1 : SelviZa.PrivateUtilities.IReferenceCount, IDisposable
    {
        /// <summary>
        /// Lock object for every read and write of _Reference; ReferenceCount, Reference,
        /// Dereference and GetHandle all enter it.
        /// </summary>
        private Object _Object = null;

        /// <summary>
        /// Holds the live count while it is zero or more; Dereference sets it to -1 once it drops
        /// to zero, and any negative value means closed.
        /// </summary>
        private Int32 _Reference = 0;

        private LGSPCEAKW* _Pointer = null;

        private void _Class_Dispose()
        {
            this.A();

            GC.SuppressFinalize(this);

            return;
        }

        /// <summary>
        /// Throws the closed-object exception once _Reference has gone negative; GetHandle calls it
        /// while holding the lock, so the check and the native call see the same state.
        /// </summary>
        protected void _Class_IsDeleted()
        {
            if (this._Reference < 0)
            {
                throw SelviZa.Exceptions.ObjectClosedExceptionFactory.ConstructFromClassName(this.GetType().FullName);
            }

            return;
        }

        public virtual Int32 ReferenceCount
        {
            get
            {
                System.Threading.Monitor.Enter(this._Object);

                Int32 value_ = this._Reference;

                System.Threading.Monitor.Exit(this._Object);

                return value_;
            }
        }

        /// <summary>
        /// Adds one reference unless the object is already closed; in that case it returns without
        /// changing anything, so a closed object is not revived.
        /// </summary>
        public virtual void Reference()
        {
            System.Threading.Monitor.Enter(this._Object);

            if (this._Reference < 0)
            {
                System.Threading.Monitor.Exit(this._Object);

                return;
            }

            this._Reference = this._Reference + 1;

            System.Threading.Monitor.Exit(this._Object);

            return;
        }

        /// <summary>
        /// Drops one reference; when the count falls to zero or below it is pinned at -1 and the
        /// object disposes itself. Example: a count of 2 becomes 1 and nothing else happens; a
        /// count of 1 becomes 0, is set to -1 and Dispose runs. A later call sees -1 and returns at
        /// once, so this path disposes only once.
        /// </summary>
        public virtual void Dereference()
        {
            System.Threading.Monitor.Enter(this._Object);

            if (this._Reference < 0)
            {
                System.Threading.Monitor.Exit(this._Object);

                return;
            }

            this._Reference = this._Reference - 1;

            if (this._Reference <= 0)
            {
                this._Reference = -1;
            }

            Boolean closed = this._Reference < 0;

            System.Threading.Monitor.Exit(this._Object);

            // Disposal runs after Monitor.Exit, so the lock on _Object is not held while Dispose
            // executes.
            if (closed)
            {
                IDisposable disposable = this;

                if (disposable != null)
                {
                    disposable.Dispose();
                }

                return;
            }

            return;
        }

        /// <summary>
        /// Returns Module1.dm applied to the native pointer after checking the object is not
        /// closed; the finally block releases the lock on both the return path and the exception
        /// path.
        /// </summary>
        public virtual Int32 GetHandle()
        {
            System.Threading.Monitor.Enter(this._Object);

            try
            {
                this._Class_IsDeleted();

                return Module1.dm(this._Pointer);
            }
            finally
            {
                System.Threading.Monitor.Exit(this._Object);
            }
        }

        /// <summary>
        /// Both branches call A(); the finalizing branch goes through _Class_Dispose, which also
        /// suppresses finalization.
        /// </summary>
        protected virtual void _Class_Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean finalizing)
        {
            if (finalizing)
            {
                this._Class_Dispose();

                return;
            }
            else
            {
                this.A();
            }

            return;
        }

        /// <summary>
        /// Always takes the finalizing=true branch of _Class_Dispose.
        /// </summary>
        public void Dispose()
        {
            this._Class_Dispose(true);

            GC.SuppressFinalize(this);

            return;
        }
    }

    /// <summary>
    /// Plain container of public fields returned by LGSPCEAJ4.Properties; most value groups have a
    /// paired LGSPCESW field, and every such field starts at LGSPCESW.C.
    /// </summary>
    public unsafe class LGSPCEMI
    {
        public LGSPCEMI()
        {
        }

        public Double _Maximum_x = 0;

        public Double _Maximum_y = 0;

        public Double _Maximum_z = 0;

        public LGSPCESW _Maximum_valid = LGSPCESW.C;

        public Double _Minimum_x = 0;

        public Double _Minimum_y = 0;

        public Double _Minimum_z = 0;

        public LGSPCESW _Minimum_valid = LGSPCESW.C;

        public Double _intensity_minimum = 0;

        public LGSPCESW _intensity_minimum_valid = LGSPCESW.C;

        /// <summary>
        /// _intensity_maximum, _color_red_maximum and _row_minimum start at -1, unlike the other
        /// numeric fields, which start at 0.
        /// </summary>
        public Int32 _intensity_maximum = -1;

        public Int32 _color_red_maximum = -1;

        public LGSPCESW _intensity_maximum_valid = LGSPCESW.C;

        public UInt16 _color_red_minimum = 0;

        public UInt16 _color_green_minimum = 0;

        public UInt16 _color_blue_minimum = 0;

        public LGSPCESW _color_minimum_valid = LGSPCESW.C;

        public SByte _row_minimum = -1;

        public LGSPCESW _row_minimum_valid = LGSPCESW.C;
    }

    /// <summary>
    /// Per-index view onto an LGSPCEAE1. It holds the index, a ProxyHandle to the owner, the
    /// descriptor obtained at construction and a native object that is created lazily.
    /// </summary>
    public unsafe class LGSPCEAJ4 : IDisposable
    {
        private Int32 _Index = default(Int32);

        private SelviZa.PrivateUtilities.ProxyHandle<LGSPCEAE1> _Image = default(SelviZa.PrivateUtilities.ProxyHandle<LGSPCEAE1>);

        private LGSPCEDV _Descriptor = default(LGSPCEDV);

        private LGSPCETY* _Image2D = null;

        /// <summary>
        /// The descriptor is fetched from image right away, while creation of the native object is
        /// deferred until IsValid.
        /// </summary>
        public LGSPCEAJ4(LGSPCEAE1 image, Int32 index)
        {
            this._Index = index;

            this._Image = new SelviZa.PrivateUtilities.ProxyHandle<LGSPCEAE1>(image);

            this._Descriptor = image.A(index);

            this._Image2D = null;

            return;
        }

        public LGSPCEDV Descriptor
        {
            get
            {
                LGSPCEDV value_ = this._Descriptor;

                return value_;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public Boolean IsValid()
        {
            if (this._Image2D == null)
            {
                this._Image2D = this._Image.Referenced.A(this._Index, this._Descriptor);
            }

            Boolean value_ = Module1.B(this._Image2D);

            return value_;
        }

        /// <summary>
        /// IsValid must have run first. On a new view, Properties throws LGSPCEDG; after IsValid it
        /// returns the LGSPCEMI produced by Module1.A.
        /// </summary>
        public LGSPCEMI Properties
        {
            get
            {
                if (this._Image2D == null)
                {
                    throw new LGSPCEDG();
                }

                LGSPCEMI value_ = Module1.A(this._Image2D);

                return value_;
            }
        }

        private void _Class_Dispose()
        {
            this._Release();

            GC.SuppressFinalize(this);

            return;
        }

        /// <summary>
        /// The field is set to null before the pointer is passed to Module1.A, so a second release
        /// skips the native call; the proxy to the owner is disposed afterwards.
        /// </summary>
        private void _Release()
        {
            LGSPCETY* image2D = this._Image2D;

            if (image2D != null)
            {
                this._Image2D = null;

                Module1.A(image2D, 1u);
            }

            IDisposable image = this._Image;

            if (image != null)
            {
                image.Dispose();
            }

            return;
        }

        /// <summary>
        /// With finalizing=true this also suppresses finalization through _Class_Dispose; with
        /// false it only releases.
        /// </summary>
        protected virtual void _Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean finalizing)
        {
            if (finalizing)
            {
                this._Class_Dispose();
            }
            else
            {
                this._Release();
            }

            return;
        }

        public void Dispose()
        {
            this._Dispose(true);

            GC.SuppressFinalize(this);

            return;
        }
    }

    /// <summary>
    /// Immutable pair of doubles, set once by the constructor.
    /// </summary>
    public unsafe class LGSPCEVO
    {
        public LGSPCEVO(Double x, Double y)
        {
            this._x_archive = x;

            this._y_archive = y;

            return;
        }

        public Double _x
        {
            get
            {
                Double value_ = this._x_archive;

                return value_;
            }
        }

        public Double _y
        {
            get
            {
                Double value_ = this._y_archive;

                return value_;
            }
        }

        private Double _x_archive = default(Double);

        private Double _y_archive = default(Double);
    }

    /// <summary>
    /// Immutable pair of UInt16 values exposed as _red and _green; LGSPCEAEQ holds three of them.
    /// </summary>
    public unsafe class LGSPCEAGD
    {
        public LGSPCEAGD(UInt16 red, UInt16 green)
        {
            this._red_archive = red;

            this._green_archive = green;

            return;
        }

        public UInt16 _red
        {
            get
            {
                UInt16 value_ = this._red_archive;

                return value_;
            }
        }

        public UInt16 _green
        {
            get
            {
                UInt16 value_ = this._green_archive;

                return value_;
            }
        }

        private UInt16 _red_archive = default(UInt16);

        private UInt16 _green_archive = default(UInt16);
    }

    public unsafe class LGSPCEAEQ
    {
        public LGSPCEAEQ(LGSPCEAGD red, LGSPCEAGD green, LGSPCEAGD blue)
        {
            this._red_archive = red;

            this._green_archive = green;

            this._blue_archive = blue;

            return;
        }

        public LGSPCEAGD _red
        {
            get
            {
                LGSPCEAGD value_ = this._red_archive;

                return value_;
            }
        }

        public LGSPCEAGD _green
        {
            get
            {
                LGSPCEAGD value_ = this._green_archive;

                return value_;
            }
        }

        public LGSPCEAGD _blue
        {
            get
            {
                LGSPCEAGD value_ = this._blue_archive;

                return value_;
            }
        }

        private LGSPCEAGD _red_archive = default(LGSPCEAGD);

        private LGSPCEAGD _green_archive = default(LGSPCEAGD);

        private LGSPCEAGD _blue_archive = default(LGSPCEAGD);
    }

    /// <summary>
    /// Holds a native LGSPCEAHS pointer; _Namespace reads through that pointer after casting it to
    /// LGSPCEAMA*.
    /// </summary>
    public unsafe class LGSPCEDV
    {
        private LGSPCEAHS* _Pointer = null;

        public LGSPCEDV(LGSPCEAHS* namespacePointer)
        {
            this._Pointer = namespacePointer;

            return;
        }

        public unsafe String _Namespace
        {
            get
            {
                String value_ = Module1.A((LGSPCEAMA*)this._Pointer);

                return value_;
            }
        }

        private unsafe void _Class_Dispose()
        {
            LGSPCEAHS* pointer = this._Pointer;

            if (pointer != null)
            {
                Module1.A(pointer, 1u);
            }

            return;
        }

        /// <summary>
        /// Only _Dispose(false) hands the pointer to Module1.A; _Dispose(true) does nothing, which
        /// is the reverse of how LGSPCEAJ4 uses the flag.
        /// </summary>
        protected virtual void _Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean finalizing)
        {
            if (!finalizing)
            {
                this._Class_Dispose();
            }

            return;
        }
    }
}
