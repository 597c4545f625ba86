using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Builder of an ordered collection of records (rows) of the same type (columns) stored
    /// at the same location id.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.PropertyBuilder", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPropertyBuilder : IRLocated, IRMetadataContainer
    {
        /// <summary>
        /// Gets the type description of each record.
        /// </summary>
        TypeInfo InputType { get; }

        /// <summary>
        /// Gets the storage method of the data being input to the builder.
        /// </summary>
        NVStoredType StoredType { get; }

        /// <summary>
        /// Write an item into a container.
        /// </summary>
        /// <param name="toAdd">An object of type <see cref="InputType"/>.</param>
        void AddItem(IAnyProperty toAdd);
        
        /// <summary>
        /// Write a number of items into a container.
        /// </summary>
        /// <param name="toAdd">Enumerable containing objects of type <see cref="InputType"/>.</param>
        void AddItems(System.Collections.IEnumerable toAdd);

        /// <summary>
        /// Write serialized items into a container.
        /// </summary>
        /// <param name="itemBytes">Serialized representation of one or more objects.</param>
        /// <param name="startIndex">Offset that the current record is stored at.</param>
        /// <param name="count">Number of items to write into the container.</param>
        void StreamItems(byte[] itemBytes, int startIndex, int count);

        /// <summary>
        /// Write a number of field values to a property container.
        /// </summary>
        /// <param name="fields">List of buffers, each holding the contiguous block of values of one field.</param>
        /// <param name="count">Number of records in the passed buffers to add to the container.</param>
        void StreamFields(System.Collections.Generic.IList<SelviZa.ApiFramework.Core.FieldBuffer> fields, int count);

        /// <summary>
        /// Tell the property builder what type to produce, and whether it needs to be converted from the input
        /// records in order to do so.
        /// </summary>
        /// <param name="sourceType">Fields making up the input type to this builder.</param>
        /// <param name="requiredFields">Fields that need to be present in the output.</param>
        /// <param name="optionalFields">Additional fields that can also be added if they are in
        /// the source type.</param>
        /// <param name="defaultValue">Field values that will be inserted if
        /// the relevant fields of the source type are not populated.</param>
        /// <returns>The actual output type expected from this builder.</returns>
        TypeInfo SetTypes(
            TypeInfo sourceType, 
            System.Collections.Generic.ICollection<FieldDescription> requiredFields,
            System.Collections.Generic.ICollection<FieldDescription> optionalFields,
            NVPrimitiveNamedValues defaultValue);
    }
}
