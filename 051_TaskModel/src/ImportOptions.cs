/*
 * Holds the per-job import settings as plain properties and offers several ways to move them
 * between objects: ApplyOptions copies all ten import settings, Compare builds an OptionsMask of
 * the settings that differ, and Apply copies only the masked ones. Available tells which settings
 * can be edited, given the values of others they depend on. SaveProjectToXml writes one child
 * element per setting, and ProjectFromXml reads them back. Of the ICySelectableObject members,
 * only those two are supported; the rest throw NotSupportedException.
 */
#region

using System;
using System.Xml;

#endregion

namespace TaskModel
{
    /// <summary>
    ///     All settings that can be changed at import and during project configurations.
    /// </summary>
    internal class ImportOptions : IImportOptions, ICySelectableObject
    {
        /// <summary>
        ///     Initialises a new instance of the ImportOptions class
        /// </summary>
        public ImportOptions()
        {
            IsFolder = false;
            OutputFilename = "";
            SubSample = false;
            // The power defaults to 1 even while SubSample is off; Available reports it as
            // editable only once SubSample is on.
            SubSamplePower = 1;

            // All three data kinds are imported by default, so Available reports MapColors and
            // IncludeImages as editable from the start.
            ImportImages = true;
            ImportTargets = true;
            ImportScans = true;
            // don't import images with the data by default 
            IncludeImages = false;

            MapColors = true;

            // default: don't trigger autotarget search, expensive option
            FindAutoTargets = false;

            // import normals by default
            EstimateNormals = true;
        }

        #region Methods and Functions

        /// <summary>
        ///     apply other options
        /// </summary>
        /// <param name="options">The options to be copied</param>
        public void ApplyOptions(IImportOptions options)
        {
            // IsFolder and OutputFilename are not copied, so each object keeps its own folder flag
            // and output name.
            EstimateNormals = options.EstimateNormals;
            MapColors = options.MapColors;
            IncludeImages = options.IncludeImages;
            ImportScans = options.ImportScans;
            ImportTargets = options.ImportTargets;
            ImportImages = options.ImportImages;
            SubSample = options.SubSample;
            SubSamplePower = options.SubSamplePower;
            ImportUnleveledPoint = options.ImportUnleveledPoint;
            FindAutoTargets = options.FindAutoTargets;
        }

        /// <summary>
        ///     serialise to string
        /// </summary>
        /// <returns>All options in a comma separated string</returns>
        public override string ToString()
        {
            // With the constructor defaults this gives
            // "False,True,True,False,True,True,True,False,1,False,False", with IsFolder first and
            // FindAutoTargets last.
            string options = IsFolder + ","
                             + EstimateNormals + "," + MapColors + "," + IncludeImages
                             + "," + ImportScans + "," + ImportTargets + "," + ImportImages + "," + SubSample + "," +
                             SubSamplePower + ","
                             + ImportUnleveledPoint + "," + FindAutoTargets;
            return options;
        }

        /// <summary>
        ///     Queries whether an option can be changed with the current settings
        /// </summary>
        /// <param name="mask">The option to query</param>
        /// <returns>true if the options is available</returns>
        public bool Available(OptionsMask mask)
        {
            // A setting is editable only while the settings it depends on are on. For example,
            // MapColors needs both ImportScans and ImportImages; any mask not listed here is
            // always available.
            switch (mask)
            {
                case OptionsMask.MapColors:
                    return (ImportScans && ImportImages);
                case OptionsMask.SubSamplePower:
                    return SubSample;
                case OptionsMask.IncludeImages:
                    return ImportImages;
            }
            return true;
        }

        /// <summary>
        ///     Compares options
        /// </summary>
        /// <returns>different options</returns>
        public OptionsMask Compare(IImportOptions other)
        {
            // Each differing setting adds its flag. For example, if only MapColors and SubSample
            // differ, the result is MapColors | SubSample, and passing it to Apply copies just
            // those two.
            var differ = OptionsMask.None;
            if (EstimateNormals != other.EstimateNormals) differ |= OptionsMask.EstimateNormals;
            if (MapColors != other.MapColors) differ |= OptionsMask.MapColors;
            if (IncludeImages != other.IncludeImages) differ |= OptionsMask.IncludeImages;
            if (ImportScans != other.ImportScans) differ |= OptionsMask.ImportScans;
            if (ImportTargets != other.ImportTargets) differ |= OptionsMask.ImportTargets;
            if (ImportImages != other.ImportImages) differ |= OptionsMask.ImportImages;
            if (SubSamplePower != other.SubSamplePower) differ |= OptionsMask.SubSamplePower;
            if (SubSample != other.SubSample) differ |= OptionsMask.SubSample;
            if (ImportUnleveledPoint != other.ImportUnleveledPoint) differ |= OptionsMask.ImportUnleveledPoint;
            if (FindAutoTargets != other.FindAutoTargets) differ |= OptionsMask.FindAutoTargets;
            return differ;
        }

        /// <summary>
        ///     Applies the options
        /// </summary>
        /// <param name="options">The options to be changed</param>
        /// <param name="mask">Which options to be changed</param>
        public void Apply(IImportOptions options, OptionsMask mask)
        {
            // Only the settings whose flags are in the mask change; a mask of None leaves
            // everything as it was.
            if (HasMask(mask, OptionsMask.EstimateNormals)) EstimateNormals = options.EstimateNormals;
            if (HasMask(mask, OptionsMask.MapColors)) MapColors = options.MapColors;
            if (HasMask(mask, OptionsMask.IncludeImages)) IncludeImages = options.IncludeImages;
            if (HasMask(mask, OptionsMask.ImportScans)) ImportScans = options.ImportScans;
            if (HasMask(mask, OptionsMask.ImportTargets)) ImportTargets = options.ImportTargets;
            if (HasMask(mask, OptionsMask.ImportImages)) ImportImages = options.ImportImages;
            if (HasMask(mask, OptionsMask.SubSamplePower)) SubSamplePower = options.SubSamplePower;
            if (HasMask(mask, OptionsMask.SubSample)) SubSample = options.SubSample;
            if (HasMask(mask, OptionsMask.ImportUnleveledPoint)) ImportUnleveledPoint = options.ImportUnleveledPoint;
            if (HasMask(mask, OptionsMask.FindAutoTargets)) FindAutoTargets = options.FindAutoTargets;
        }

        #endregion

        #region Properties

        public bool EstimateNormals { get; set; }
        public bool FindAutoTargets { get; set; }
        public bool MapColors { get; set; }
        public bool IncludeImages { get; set; }
        public bool ImportScans { get; set; }
        public bool ImportTargets { get; set; }
        public bool ImportImages { get; set; }
        public bool SubSample { get; set; }
        public int SubSamplePower { get; set; }

        /// <summary>
        /// The constructor does not set this, so it starts as false.
        /// </summary>
        public bool ImportUnleveledPoint { get; set; }

        #endregion

        #region Properties

        public bool IsFolder { get; set; }

        /// <summary>
        /// Neither ToString nor SaveProjectToXml writes this value.
        /// </summary>
        public string OutputFilename { get; set; }

        #endregion

        #region Methods and Functions

        #region Implementation of ICySelectableObject

        public string Name
        {
            // Name, ToolTip, Information and ObjectType all throw, so this object can only take
            // part in project saving and loading.
            get { throw new NotSupportedException(); }
        }

        public string ToolTip
        {
            get { throw new NotSupportedException(); }
        }

        public XmlElement SaveProjectToXml(XmlDocument xmlDoc)
        {
            // Writes booleans as "True" or "False" and the power as a decimal integer, one child
            // element per setting, in a fixed order.
            XmlElement xmlParams = xmlDoc.CreateElement("ImportOption");

            XmlElement node = XmlUtils.CreateNode(xmlDoc, "IsFolder", IsFolder.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "EstimateNormals", EstimateNormals.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "MapColors", MapColors.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "IncludeImages", IncludeImages.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "ImportScans", ImportScans.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "ImportTargets", ImportTargets.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "ImportImages", ImportImages.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "SubSamplePower", SubSamplePower.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "SubSample", SubSample.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "ImportUnleveledPoint", ImportUnleveledPoint.ToString());
            xmlParams.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "FindAutoTargets", FindAutoTargets.ToString());
            xmlParams.AppendChild(node);
            return xmlParams;
        }

        public void ProjectFromXml(XmlNode root)
        {
            foreach (XmlNode node in root.ChildNodes)
            {
                // Each element is parsed on its own, so a malformed value leaves that setting
                // unchanged and parsing goes on with the next element. Unknown elements are
                // ignored.
                try
                {
                    switch (node.Name)
                    {
                        case "IsFolder":
                            IsFolder = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "EstimateNormals":
                            EstimateNormals = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "MapColors":
                            MapColors = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "IncludeImages":
                            IncludeImages = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "ImportScans":
                            ImportScans = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "ImportTargets":
                            ImportTargets = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "ImportImages":
                            ImportImages = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "SubSamplePower":
                            SubSamplePower = XmlUtils.IntFromString(node.InnerText);
                            break;
                        case "SubSample":
                            SubSample = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "ImportUnleveledPoint":
                            ImportUnleveledPoint = XmlUtils.BoolFromString(node.InnerText);
                            break;
                        case "FindAutoTargets":
                            FindAutoTargets = XmlUtils.BoolFromString(node.InnerText);
                            break;
                    }
                }
                catch (Exception)
                {
                    // continue
                }
            }
        }

        public string Information()
        {
            throw new NotSupportedException();
        }

        public SelectableObjectType ObjectType()
        {
            throw new NotSupportedException();
        }

        #endregion

        public static bool HasMask(OptionsMask masks, OptionsMask mask)
        {
            // Returns true if any bit of mask is set in masks; when mask is None the result is
            // always false.
            return ((masks & mask) != 0);
        }

        #endregion
    }
}
