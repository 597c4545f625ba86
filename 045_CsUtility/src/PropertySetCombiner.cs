using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using WellKnownFields = SelviZa.ApiFramework.Properties.WellKnownFields;

namespace CsUtility
{
    /// <summary>
    /// This class provides a convenience method for constructing an augmentation from other objects.
    /// </summary>
    public class PropertySetCombiner
    {
        /// <summary>
        /// This class specifies the methods used to combine elements in an augmentation.
        /// </summary>
        public class PropertyCombinerRecord
        {
            /// <summary>
            /// This is the container for this augmentation element.
            /// </summary>
            public IRPropertyContainer _Container;

            /// <summary>
            /// This is the rename map for the container.
            /// 
            /// Cyclone defines its fields as "well-known". This means that a file always uses the same
            /// name to identify each data item (eg. "RefId" to store a point's target index); this provides
            /// consistency between files, since many operations withing Cyclone rely upon finding this data.
            /// But it is not always appropriate, particular when combining or merging files.
            /// 
            /// This map allows you to rename fields from the original name to another; especially useful
            /// for merging files from multiple sources where they may have used the same name for different 
            /// meanings. The keys of this map are the ids of the field in the original file; the values are
            /// the replacement names.
            /// 
            /// Fields which are not included in this list are treated as if they were mapped to themselves;
            /// ie. they have the same name in the augmentation that they had in the original file.
            /// And fields which are mapped to null are suppressed from the augmentation.
            /// </summary>
            public IDictionary<string, string> _Remap = new Dictionary<string, string>();

            /// <summary>
            /// Names of fields that stay in the augmentation even though they are not in the rename
            /// map. Fields in neither list are suppressed by CreateSpec.
            /// </summary>
            private IList<Identifier> _Keep = new List<Identifier>();

            /// <summary>
            /// Default constructor.
            /// </summary>
            public PropertyCombinerRecord()
            {  }

            /// <summary>
            /// Create a combiner record with the given type and container.
            /// </summary>
            /// <param name="ctr">The container holding the data</param>
            public PropertyCombinerRecord(IRPropertyContainer ctr)
            {
                _Container=ctr;
            }

            /// <summary>
            /// This method adds a field to the any member which has a field of the given name. 
            /// Fields with such names which are not added are suppressed. It is an error if a
            /// member of the augmentation has no field of the given name.
            /// </summary>
            /// <param name="field">The field to keep</param>
            public void AddFieldToKeep(Identifier field)
            {
                _Keep.Add(field);
            }

            /// <summary>
            /// Returns clones of only the remapped fields, carrying their new names. Combine checks
            /// these against the base set's fields, so that a name taken over by this member is
            /// suppressed in the base. A field mapped to itself is still returned here.
            /// </summary>
            internal List<FieldDescription> ComputeRenamedFields()
            {
                List<FieldDescription> lst=new List<FieldDescription>();
                foreach(FieldDescription f in _Container.PropertyType.Fields)
                {
                    if(_Remap.ContainsKey(f.Name.Id) && _Remap[f.Name.Id]!=null)
                        lst.Add(f.RenameClone(_Remap[f.Name.Id]));
                }
                return lst;
            }

            /// <summary>
            /// Builds the aggregate entry for this member from a clone of its container. The caller
            /// owns that clone and must dispose of it. Each field is renamed if it is in the rename
            /// map, kept if it is in the keep list, and suppressed otherwise. With an empty map and
            /// an empty keep list, every field is suppressed.
            /// </summary>
            internal NVAggregateMemberSpecification CreateSpec()
            {
                NVAggregateMemberSpecification elt=new NVAggregateMemberSpecification();
                NVElementaryNamedValuesEx v=new NVElementaryNamedValuesEx();
                elt.Container=(IRPropertyContainer)_Container.Clone();
                elt.AggregatedProperties=v;

                List<NVRename> renames=new List<NVRename>();                
                List<Identifier> suppress=new List<Identifier>();
                foreach(FieldDescription f in _Container.PropertyType.Fields)
                {
                    if(_Remap.ContainsKey(f.Name.Id) && _Remap[f.Name.Id]==null)
                        suppress.Add(f.Name);
                    else if(_Remap.ContainsKey(f.Name.Id))
                    {
                        NVRename r=new NVRename();
                        r.OriginalName=f.Name;
                        r.ChangedName=_Remap[f.Name.Id];
                        // An identity mapping counts as keeping the field, so it adds no rename
                        // entry. It also stops the field from being suppressed, because the else
                        // branch is skipped.
                        if(!r.ChangedName.Equals(r.OriginalName))
                            renames.Add(r);
                    }
                    else if(!_Keep.Contains(f.Name))
                        suppress.Add(f.Name);
                }

                // The option fields are added only when they have entries, so a member with
                // nothing to rename or suppress carries empty options.
                if(renames.Count!=0)
                    v.AddField(WellKnownFields.FieldRenamesGeneral,renames);
                if(suppress.Count!=0)
                    v.AddField(WellKnownFields.SuppressFieldsGeneral,suppress);

                return elt;
            }
        }

        /// <summary>
        /// This function forces links to require the augmentation to match the given master.
        /// 
        /// The master should be the target index of the master file, and not the container file which provides
        /// the base set of data. See the discussion in SelviZa.PointCloudEngine.PointClouds.IRProperties3D.CreateAugmentationTargetLink()
        /// </summary>
        /// <param name="options">The options to augment with the forced link</param>
        /// <param name="forcedMaster">The target index of the file for which the augmentation is intended</param>
        public static void ForceAugmentationTargetLink(NVElementaryNamedValuesEx options, Identifier forcedMaster)
        {
            options.AddField(SelviZa.PointCloudEngine.Codecs.Categorization.Client.WellKnownFields.AugmentationTargetGeneral,forcedMaster);
        }

        /// <summary>
        /// This function combines the given elements to form a single PointCloudContainer.
        /// </summary>
        /// <param name="myAugName">The name of the new augmentation</param>
        /// <param name="baseSet">The base set; the one being transformed into an augmentation. If the list of elements is empty, then this clone of this set is returned</param>
        /// <param name="elements">The augmentation elements</param>
        /// <returns>A new PointCloudContainer with all the given elements as related in the augmentation argument</returns>
        public static IRProperties3D Combine(String myAugName, IRProperties3D baseSet, params PropertyCombinerRecord[] elements)
        {
            return Combine(myAugName, baseSet, new List<PropertyCombinerRecord>(elements));
        }

        /// <summary>
        /// This function combines the given elements to form a single PointCloudContainer.
        /// </summary>
        /// <param name="myAugName">The name of the new augmentation</param>
        /// <param name="baseSet">The base set; the one being transformed into an augmentation. If the list of elements is empty, then this clone of this set is returned</param>
        /// <param name="elements">The augmentation elements</param>
        /// <returns>A new PointCloudContainer with all the given elements as related in the augmentation argument</returns>
        public static IRProperties3D Combine(String myAugName, IRProperties3D baseSet, List<PropertyCombinerRecord> elements)
        {
            return Combine(myAugName, baseSet, elements, ColorMappingProcessor.OriginalColorMap);
        }

        /// <summary>
        /// This function combines the given elements to form a single PointCloudContainer.
        /// </summary>
        /// <param name="myAugName">The name of the new augmentation</param>
        /// <param name="baseSet">The base set; the one being transformed into an augmentation. If the list of elements is empty, then this clone of this set is returned</param>
        /// <param name="elements">The augmentation elements</param>
        /// <param name="baseSetRemap">The rename map to apply to the data in the base set</param>
        /// <returns>A new PointCloudContainer with all the given elements as related in the augmentation argument</returns>
        public static IRProperties3D Combine(String myAugName, IRProperties3D baseSet, List<PropertyCombinerRecord> elements, IDictionary<String,String> baseSetRemap)
        {
            // When there are no elements, a clone is returned rather than an aggregate, so the
            // caller always owns a new object.
            if(elements.Count==0)
                return (IRProperties3D)baseSet.Clone();

            // Every container added to this list is a clone, and the finally block disposes of all
            // of them. CreateAugmentedPropertyContainer must therefore not depend on these clones
            // outliving the call.
            IList<NVAggregateMemberSpecification> augment=new List<NVAggregateMemberSpecification>();
            try
            {
                // The base set is always the first member of the aggregate, ahead of the elements
                // in the order given.
                NVAggregateMemberSpecification baseElt=new NVAggregateMemberSpecification();
                baseElt.Container=(IRPropertyContainer)baseSet.Clone();
                NVElementaryNamedValuesEx nv=new NVElementaryNamedValuesEx();
                baseElt.AggregatedProperties=nv;
                augment.Add(baseElt);
                
                // Create the rename maps; collect field remaps
                IList<Identifier> suppresses=new List<Identifier>();
                // Apply the base set rename map; fields mapped to null are suppressed
                if(baseSetRemap!=null)
                {
                    List<NVRename> baseRenames=new List<NVRename>();
                    foreach(FieldDescription f in baseSet.PropertyType.Fields)
                    {
                        if(!baseSetRemap.ContainsKey(f.Name.Id))
                            continue;
                        if(baseSetRemap[f.Name.Id]==null)
                        {
                            suppresses.Add(f.Name);
                            continue;
                        }
                        NVRename br=new NVRename();
                        br.OriginalName=f.Name;
                        br.ChangedName=baseSetRemap[f.Name.Id];
                        if(!br.ChangedName.Equals(br.OriginalName))
                            baseRenames.Add(br);
                    }
                    if(baseRenames.Count!=0)
                        nv.AddField(WellKnownFields.FieldRenamesGeneral,baseRenames);
                }
                // A base field whose description matches a remapped field of any element is
                // suppressed in the base. This lets the element's renamed field take that name
                // without a clash. A name can appear more than once if several elements remap onto
                // it.
                foreach(PropertyCombinerRecord r in elements)
                {
                    augment.Add(r.CreateSpec());
                    IList<FieldDescription> remaps=r.ComputeRenamedFields();

                    foreach(FieldDescription f in remaps)
                        if(baseSet.PropertyType.Fields.Contains(f))
                            suppresses.Add(f.Name);
                }

                if(suppresses.Count>0)
                {
                    // The suppress list is copied into a new list before it is passed to the
                    // options.
                    IList<Identifier> dst=new List<Identifier>();
                    foreach(Identifier f in suppresses)
                       dst.Add(f);
                    nv.AddField(WellKnownFields.SuppressFieldsGeneral,dst);
                }

                return PointCloudUtility.CreateAugmentedPropertyContainer(myAugName,augment,null);
            }
            finally
            {
                // A failure part-way through still disposes of the clones made so far.
                foreach(NVAggregateMemberSpecification cont in augment)
                    cont.Container.Dispose();
            }
        }

        /// <summary>
        /// This functions retrieves the master file for the given input container.
        /// </summary>
        /// <param name="container">A container</param>
        /// <returns>The container's master file</returns>
        /// <exception cref="IllegalArgumentException">Thrown if this container has no master file</exception>
        public static Identifier GetMasterFile(IRPropertyContainer container)
        {
            // For an augmented container, the location comes from the first aggregated member that
            // is an IRProperties3D, which Combine places first as the base set. If neither branch
            // returns, the container has no master, and the method throws.
            if (container is IRAugmentedPropertyContainer augCtr)
            {
                foreach (NVPropertyContainerInAggregate cont in augCtr.Aggregated)
                    if (cont.Container is IRProperties3D)
                        return ((IRLocated)cont.Container).Location;
            }
            else if (container is IRProperties3D props)
            {
                return props.Location;
            }
            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("container");
        }
    }
}
