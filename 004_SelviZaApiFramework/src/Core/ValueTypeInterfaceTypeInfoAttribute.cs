namespace SelviZa.ApiFramework.Core
{
    using System;

    /// <summary>
    /// Tags an interface as a Primitive Named Values value type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited=false)]
    public sealed class ValueTypeInterfaceTypeInfoAttribute : Attribute
    {
        /// <summary>
        /// Both properties default to empty rather than null, so readers need no null check unless
        /// a caller assigns null.
        /// </summary>
        private string mClassPrefix = "";
        private string mAlias = "";
        private string mReturnTypeFieldName = "";

        /// <summary>
        /// Constructs a <see cref="SelviZa.ApiFramework.Core.ValueTypeInterfaceTypeInfoAttribute"/>
        /// with default property values.
        /// </summary>
        public ValueTypeInterfaceTypeInfoAttribute() { }

        /// <summary>Class prefix for file paths.</summary>
        public string ClassPrefix
        {
            get { return mClassPrefix; }
            set { mClassPrefix = value; }
        }

        /// <summary>Optional alias for the type, usually to enable linking.</summary>
        public string Alias
        {
            get { return mAlias; }
            set { mAlias = value; }
        }

        /// <summary>Name of the field that holds a method's return value.</summary>
        public string ReturnTypeFieldName
        {
            get { return mReturnTypeFieldName; }
            set { mReturnTypeFieldName = value; }
        }
    }
}
