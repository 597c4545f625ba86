/*
 * Declares opaque value types that managed code handles only through pointers, such as the
 * LGSPCEAKW behind LGSPCEAE1._Pointer and the LGSPCEAHS held by LGSPCEDV. Each type has one
 * private int or long field, and most also have a StructLayout Size that fixes their byte length.
 * The field sets the alignment and Size sets the full extent, so bytes beyond the field can be
 * reached only through a pointer. A few types carry static Copy and Destroy methods that pass
 * their pointer arguments unchanged to Module1. The nested First, Second, Union, Value and Inner
 * types follow the same pattern.
 */
using System;

namespace SelviZa.PointCloudEngine.Codecs.E57.Native
{
    /// <summary>
    /// Has no StructLayout and no fields, so C# gives this struct a size of one byte; Copy passes
    /// target and source to Module1.A in that order.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEACC {
        /// <summary>
        /// SpecialName flags the method as having a meaning to tools beyond its name; callers still
        /// invoke it like any static method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEACC* target, LGSPCEACC* source) {
            Module1.A(target, source);
        }
    }

    /// <summary>
    /// Size 16 is twice the long field, so half the struct has no managed field over it; Copy
    /// forwards to Module1.B and Destroy to Module1.A.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEARF {
        private long _storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEARF* target, LGSPCEARF* source) {
            Module1.B(target, source);
        }

        /// <summary>
        /// Destroy takes only the target; together with Copy it forms the same pair found on
        /// LGSPCEAOP, LGSPCEOA and LGSPCEG4, which are also 16 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(LGSPCEARF* target) {
            Module1.A(target);
        }
    }

    /// <summary>
    /// Same shape as LGSPCEARF: Size 16, Copy forwarding to Module1.B and Destroy forwarding to
    /// Module1.A.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEAOP {
        private long _storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEAOP* target, LGSPCEAOP* source) {
            Module1.B(target, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(LGSPCEAOP* target) {
            Module1.A(target);
        }
    }

    /// <summary>
    /// Third of the four 16-byte types with a Copy and Destroy pair.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEOA {
        private long _storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEOA* target, LGSPCEOA* source) {
            Module1.B(target, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(LGSPCEOA* target) {
            Module1.A(target);
        }
    }

    /// <summary>
    /// Last of the four 16-byte Copy and Destroy types; the call targets match LGSPCEARF's.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEG4 {
        private long _storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEG4* target, LGSPCEG4* source) {
            Module1.B(target, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(LGSPCEG4* target) {
            Module1.A(target);
        }
    }

    /// <summary>
    /// Copy-only type like LGSPCEACC, with no layout attribute and no fields.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEXR {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEXR* target, LGSPCEXR* source) {
            Module1.A(target, source);
        }
    }

    /// <summary>
    /// Third copy-only type; its Copy forwards to Module1.A, as LGSPCEACC and LGSPCEXR do.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEZO {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Copy(LGSPCEZO* target, LGSPCEZO* source) {
            Module1.A(target, source);
        }
    }

    /// <summary>
    /// UnsafeValueType makes the runtime guard stack instances of this type against buffer
    /// overruns; the order of the attributes on each type makes no difference.
    /// </summary>
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    internal struct LGSPCEAA2 {
        private long _storage;
    }

    /// <summary>
    /// The largest UnsafeValueType block here: 168 bytes behind a single 8-byte field.
    /// </summary>
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 168)]
    internal struct LGSPCEAA7 {
        private long _storage;
    }

    /// <summary>
    /// From here through LGSPCEAAK the declared sizes are 42, 43, 40, 41, 38, 39, 36 and 37 bytes,
    /// each larger than the single 8-byte field.
    /// </summary>
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 42)]
    internal struct LGSPCEAAD {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 43)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    internal struct LGSPCEAAE {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    internal struct LGSPCEAAF {
        private long _storage;
    }

    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 41)]
    internal struct LGSPCEAAG {
        private long _storage;
    }

    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 38)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAAH {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 39)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAAI {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAAJ {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 37)]
    internal struct LGSPCEAAK {
        private long _storage;
    }

    /// <summary>
    /// Its field is an int, so this 4-byte type has 4-byte rather than 8-byte alignment.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct LGSPCEAAX {
        private int _storage;
    }

    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAAY {
        private long _storage;
    }

    /// <summary>
    /// The nested Union uses explicit layout but declares no fields, so only its Size of 4 matters,
    /// and Value inside it is a 4-byte block backed by an int. CLSCompliant(false) marks these
    /// public nested types as outside the Common Language Specification.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
    internal struct LGSPCEAB0 {
        private long _storage;

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 4)]
        [System.Runtime.CompilerServices.NativeCppClass]
        public struct Union {
            [System.CLSCompliant(false)]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
            [System.Runtime.CompilerServices.NativeCppClass]
            public struct Value {
                private int _storage;
            }
        }
    }

    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAB7 {
        private long _storage;
    }

    /// <summary>
    /// Size 8 equals the long field, so the whole block is that one field; LGSPCEABG and LGSPCEAKE
    /// have the same shape.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct LGSPCEAB8 {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
    internal struct LGSPCEAB9 {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct LGSPCEABG {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    internal struct LGSPCEABW {
        private long _storage;
    }

    /// <summary>
    /// A 64-byte outer block with a 32-byte nested Inner; nesting only declares a type and adds no
    /// bytes to the outer struct.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    internal struct LGSPCEACL {
        private long _storage;

        [System.Runtime.CompilerServices.NativeCppClass]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
        [System.CLSCompliant(false)]
        public struct Inner {
            private long _storage;
        }
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    internal struct LGSPCEACQ {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    internal struct LGSPCEACY {
        private long _storage;

        /// <summary>
        /// Union and its Value are both 24 bytes, the same as the outer LGSPCEACY; as nested types
        /// they do not add to the outer size. Unlike LGSPCEAB0's union, they are internal.
        /// </summary>
        [System.Runtime.CompilerServices.NativeCppClass]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 24)]
        internal struct Union {
            [System.Runtime.CompilerServices.NativeCppClass]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
            internal struct Value {
                private long _storage;
            }
        }
    }

    /// <summary>
    /// Size 20 with an int field keeps 4-byte alignment; LGSPCEAHU (28), LGSPCEAHW and LGSPCEAJV
    /// (36) and LGSPCEALV (12) follow the same int-backed pattern.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAD {
        private int _storage;
    }

    /// <summary>
    /// A plain 16-byte block; LGSPCEAF0, LGSPCEAFO, LGSPCEAG9, LGSPCEAJ2, LGSPCEAKN and LGSPCEAKW
    /// share its size, but of the 16-byte types only the four Copy and Destroy ones declare
    /// methods.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEADC {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    internal struct LGSPCEAEA {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEAF0 {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAF5 {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEAFO {
        private long _storage;
    }

    /// <summary>
    /// At 89 bytes, the largest UnsafeValueType block after LGSPCEAA7.
    /// </summary>
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 89)]
    internal struct LGSPCEAG5 {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEAG9 {
        private long _storage;
    }

    /// <summary>
    /// First (16 bytes) and Second (8 bytes) are nested type declarations only; the 112-byte outer
    /// block holds no field of either type.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
    internal struct LGSPCEAGG {
        private long _storage;

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
        [System.Runtime.CompilerServices.NativeCppClass]
        public struct First {
            private long _storage;
        }

        [System.CLSCompliant(false)]
        [System.Runtime.CompilerServices.NativeCppClass]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
        public struct Second {
            private long _storage;
        }
    }

    /// <summary>
    /// The same 112-byte size as LGSPCEAGG but with the nested sizes swapped: First is 8 bytes and
    /// Second is 16.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAGT {
        private long _storage;

        [System.Runtime.CompilerServices.NativeCppClass]
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
        public struct First {
            private long _storage;
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
        [System.Runtime.CompilerServices.NativeCppClass]
        public struct Second {
            private long _storage;
        }
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    internal struct LGSPCEAHK {
        private long _storage;
    }

    /// <summary>
    /// 40 bytes, the same as LGSPCEAAF, but without UnsafeValueType.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAHQ {
        private long _storage;
    }

    /// <summary>
    /// The only public top-level struct here, because LGSPCEDV's public constructor takes an
    /// LGSPCEAHS* and C# rejects a public member whose signature uses a less accessible type. At
    /// 624 bytes it is also the largest block.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 624)]
    [System.Runtime.CompilerServices.NativeCppClass]
    public struct LGSPCEAHS {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAHU {
        private int _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 46)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAHV {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAHW {
        private int _storage;
    }

    /// <summary>
    /// A 64-byte UnsafeValueType block, the same size as LGSPCEAA2 and LGSPCEAB7, which also carry
    /// the attribute; the 64-byte LGSPCEACL and LGSPCEAHK do not.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
    internal struct LGSPCEAIZ {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEAJ2 {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
    internal struct LGSPCEAJV {
        private int _storage;
    }

    /// <summary>
    /// Size 8 matches the long field exactly, as in LGSPCEAB8 and LGSPCEABG.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct LGSPCEAKE {
        private long _storage;
    }

    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
    internal struct LGSPCEAKJ {
        private long _storage;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEAKN {
        private long _storage;
    }

    /// <summary>
    /// The pointee type of LGSPCEAE1._Pointer, 16 bytes; LGSPCEAE1 is public but keeps that pointer
    /// private, so this struct can stay internal.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    internal struct LGSPCEAKW {
        private long _storage;
    }

    /// <summary>
    /// A 24-byte block; LGSPCEABW, LGSPCEACQ, LGSPCEACY and LGSPCEAEA are the same size.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEALR {
        private long _storage;
    }

    /// <summary>
    /// The last int-backed block: 12 bytes with 4-byte alignment.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LGSPCEALV {
        private int _storage;
    }
}
