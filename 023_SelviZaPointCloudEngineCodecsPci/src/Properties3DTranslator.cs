/*
 * Converts a 3D property set into a PCI-backed one by streaming its properties through a writer
 * aimed at an in-memory identifier. The writer is configured for in-core, max-capacity chunking,
 * and the converted result is read from the write's monitor.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PointCloudEngine.Codecs.Pci.Internal;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;

namespace SelviZa.PointCloudEngine.Codecs.Pci.Client
{
    public static class Properties3DTranslator
    {
        /// <summary>
        /// newName only forms part of the target identifier, and the tick count keeps repeated
        /// calls with the same name distinct.
        /// </summary>
        public static IRProperties3D ToPci(IRProperties3D properties, string newName)
        {
            // use unique IDs for the target, as this resource will 
            // be re-created to be used as a PCI property
            var hackIdentifier = new Identifier(("mem:///" + newName + DateTime.Now.Ticks + ".pci"));
            
            using (IRPropertyWriter writer = PointCloudUtility.CreateWriter(hackIdentifier.EscapedForm, properties.PropertyType)) // create a writer from the id
            {
                var config = new NVElementaryNamedValuesEx();
                config.AddField(PciInternalOptions.ChunkingMethodOption, PciInternalOptions.ChunkingMethod.MaxCapacityChunkingMethod);
                config.AddField(PciOptions.ForceInCoreOptionName, true);
                
                // Zero stands for "no accuracy recorded". For example, metadata of 0.001 is passed
                // on to the writer, while missing metadata adds no option.
                var encodingAccuracy = properties.IntrinsicMetadata.GetDoubleByName(WellKnownFields.PointEncodingAccuracyMetadata.Name, 0);
                if (encodingAccuracy != 0)
                {
                    config.AddField(WellKnownFields.PointEncodingAccuracyOption, encodingAccuracy);
                }

                // Options are applied before the write starts, so the write below runs with them.
                writer.SetOptions(config); // configure the writer to enforce in-core processing
                var monitor = new BasicRemoteProgressMonitor();
                // The remote monitor is marked done with empty values before being wrapped as the
                // local monitor for the write.
                monitor.SetDone(new NVElementaryNamedValues());
                using(var processMonitor = PropertyWriterUtilities.WriteIterator(properties.GetProperties(), new LocalProgressMonitor(monitor), writer).Monitor)
                {
                    // The result is read inside both using blocks, so the process monitor and then
                    // the writer are disposed only after it is obtained.
                    return (IRProperties3D)processMonitor.GetResult();    
                }
            }
        }
    }
}
