using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.PrivateConverters;

using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace SelviZa.Hawk.Topo.PointClouds
{
    /// <summary>
    /// Writes point cloud groups: member clouds placed in one coordinate system, each by its own
    /// pose, through the container group service.
    /// </summary>
    public class GroupWriter
    {
        /// <summary>
        /// Opens each member cloud and creates the group of them at <paramref name="location"/>.
        /// The group's points hold the 3D location and every other field that some member holds.
        /// </summary>
        /// <returns>The group, to be disposed by the caller.</returns>
        public IDisposable Create(Identifier location, IList<GroupMemberInfo> members)
        {
            List<NVAggregateMemberSpecification> aggregated = new List<NVAggregateMemberSpecification>();
            List<FieldDescription> optionalFields = new List<FieldDescription>();
            foreach (GroupMemberInfo member in members)
            {
                IRProperties3D cloud = PointCloudUtility.Open(member.FileName);
                foreach (FieldDescription field in cloud.PropertyType.Fields)
                {
                    if (!field.Equals(WellKnownFields.Location3DProperty) && !optionalFields.Contains(field))
                    {
                        optionalFields.Add(field);
                    }
                }
                NVAggregateMemberSpecification specification = new NVAggregateMemberSpecification();
                specification.Container = cloud;
                specification.AggregatedProperties = Placement(member);
                aggregated.Add(specification);
            }
            return PointCloudUtility.CreatePropertyContainerGroup(location.ToString(), aggregated,
                new FieldDescription[] { WellKnownFields.Location3DProperty }, optionalFields, null, null);
        }

        /// <summary>
        /// The aggregated properties that place a member in the group: a general transform that
        /// rotates the member's points and then moves them to its position.
        /// </summary>
        private static NVElementaryNamedValues Placement(GroupMemberInfo member)
        {
            NVQuaternion rotation = new NVQuaternion();
            rotation.U = member.Rotation.Uvw.X;
            rotation.V = member.Rotation.Uvw.Y;
            rotation.W = member.Rotation.Uvw.Z;
            rotation.S = member.Rotation.Scalar;

            NVTransformEx transform = new NVTransformEx();
            transform.AddField(WellKnownFields.RotationQuaternionTransform, rotation);
            transform.AddField(WellKnownFields.TranslationTransform, ConversionUtilities.Vector3DToNVDouble3D(member.Position));

            NVElementaryNamedValuesEx properties = new NVElementaryNamedValuesEx();
            properties.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral, transform);
            return properties;
        }
    }
}
