namespace IQOPENLib
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [Guid("E6954E73-5DF3-4AF2-8980-38763E189675")]
    public interface IiQAttributeIf : IiQLicensedInterfaceIf
    {
        
        /// <summary>
        /// Redeclared with new and the same DispId 1024 as the base interface, so dispatch calls
        /// resolve to a single property.
        /// </summary>
        [DispId(1024)]
        new string License
        {
            [DispId(1024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1024)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        ///setValue([in] BSTR value) -> (int_status)
        /// </summary>
        [DispId(1)]
        int setValue([In()] [MarshalAs(UnmanagedType.BStr)] string value);
        
        /// <summary>
        ///setValueAndWaitForMatch([in] BSTR value, IiQAttributeIf observedAttribute, double timeOut) -> (int_status)
        /// </summary>
        [DispId(2)]
        int setValueAndWaitForMatch(
            [In()] [MarshalAs(UnmanagedType.BStr)] string value, 
            [In()] [MarshalAs(UnmanagedType.Interface)] IiQAttributeIf observedAttribute, 
            [In()] double timeOut);
        
        /// <summary>
        ///getValue() -> (BSTR_value)
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getValue();
        
        /// <summary>
        ///addInfo([in] BSTR key, [in] BSTR value) -> ()
        /// </summary>
        [DispId(4)]
        void addInfo(
            [In()] [MarshalAs(UnmanagedType.BStr)] string key, 
            [In()] [MarshalAs(UnmanagedType.BStr)] string value);
        
        /// <summary>
        ///clearInfos() -> ()
        /// </summary>
        [DispId(5)]
        void clearInfos();
        
        /// <summary>
        ///getInfoByKey([in] BSTR key) -> (BSTR_value)
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getInfoByKey([In()] [MarshalAs(UnmanagedType.BStr)] string key);
        
        /// <summary>
        ///getNumberInfos() -> (uint_n)
        /// </summary>
        [DispId(7)]
        uint getNumberInfos();
        
        /// <summary>
        ///addMatchCandidate([in] BSTR candidate) -> ()
        /// </summary>
        [DispId(9)]
        void addMatchCandidate([In()] [MarshalAs(UnmanagedType.BStr)] string candidate);
        
        /// <summary>
        ///getMatchCandidate([in] int index) -> (BSTR_value)
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getMatchCandidate([In()] int index);
        
        /// <summary>
        ///clearMatchCandidates() -> ()
        /// </summary>
        [DispId(12)]
        void clearMatchCandidates();
    }
}
