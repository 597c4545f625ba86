namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using SelviZa.ApiFramework.Core;

    public partial class StreamUniformIterator<T>
    {
        /// <summary>
        /// Builds the next element of the iteration from the stream.
        /// </summary>
        /// <returns>A new value of the iterated type, filled with the next record.</returns>
        private T ConstructValue()
        {
            // The default record of the iterated type is built once; each value is a copy of it,
            // filled from the stream.
            if( null == _Template )
            {
                _Template = (T)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues( IteratedTypeInfo );
            }
            T value = (T)_Template.Clone();
            FillBlank( value );
            return value;
        }
    }
}
