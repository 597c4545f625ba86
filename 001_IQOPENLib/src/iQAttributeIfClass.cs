/*
 * Binds a creatable COM class that the type library marks as licensed. All its members are extern
 * and implemented by the runtime through COM, so each call forwards to the native object. The
 * class carries a string value, a key/value info table and an indexed list of match candidates.
 * ComSourceInterfaces lets managed code subscribe to the events interface it names.
 */
namespace IQOPENLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("fbaa4bd0-11cd-479c-a151-f0c0603f0316"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("IQOPENLib._IiQAttributeIfEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed), ComImport]
    public class iQAttributeIfClass : IiQLicensedInterfaceIf, iQAttributeIf, _IiQAttributeIfEvents_Event, IiQAttributeIf
    {
        /// <summary>
        /// License is implemented explicitly, so it can be reached only through an IiQAttributeIf
        /// reference and not on the class itself.
        /// </summary>
        extern string IQOPENLib.IiQAttributeIf.License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual int setValue([In, MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// Besides the new value, this takes a second attribute object and a timeout as a double,
        /// and its int return is the only result it gives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual int setValueAndWaitForMatch([In, MarshalAs(UnmanagedType.BStr)] string value, [MarshalAs(UnmanagedType.Interface), In] IiQAttributeIf observedAttribute, [In] double timeOut);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string getValue();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void addInfo([In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void clearInfos();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string getInfoByKey([In, MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// The count is returned as a uint, so it cannot be negative, unlike the int results
        /// elsewhere in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual uint getNumberInfos();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void addMatchCandidate([In, MarshalAs(UnmanagedType.BStr)] string candidate);

        /// <summary>
        /// Candidates are addressed by an int index, whereas getInfoByKey addresses infos by a
        /// string key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string getMatchCandidate([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void clearMatchCandidates();
    }
}
