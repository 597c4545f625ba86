/*
 * Holds one scanned target's values (id, file path, type, azimuth, elevation, range, height, ideal
 * and real X/Y/Z, and an optional height offset and parameter) and converts them to and from XML.
 * ToXml lets the base job build its element first and then adds the target fields as children.
 * FromXml lets the base read the shared fields and then fills a new TargetScanInfo by child
 * element name. Two XML names differ from the property names: TargetFname holds TargetPath and
 * TargetRange holds Distance.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using SelviZa.LinearAlgebra;
using SelviZa.Cyclone.Scan;
using System.Collections;
using System.Drawing.Drawing2D;

namespace TaskModel
{
    internal class CyImportTargetJob : CyImportJob, ICyImportTargetJob
    {
        public CyImportTargetJob(string fileName)
            : base(fileName, CyJobType.Target)
        {
        }
        public TargetScanInfo TargetInfo { get; set; }

        /// <summary>
        /// The base class creates the element, and this method appends the target data to it.
        /// </summary>
        public override XmlElement ToXml(XmlElement parentNode)
        {
            XmlDocument doc = parentNode.OwnerDocument;
            XmlElement node = base.ToXml(parentNode);
            // If there is no TargetInfo, or base.ToXml returned null, the base element is returned
            // as it is, without target data.
            if (TargetInfo == null) return node;
            if (node == null) return node;
            IList<KeyValuePair<String, double>> xmlList = new List<KeyValuePair<String, double>>();
            // Id, file path and type are written as text children, and the numeric values follow
            // as one name/value list.
            XmlElement snode = XmlUtils.CreateNode(doc, "Id", TargetInfo.Id);
            node.AppendChild(snode);
            snode = XmlUtils.CreateNode(doc, "TargetFname", TargetInfo.TargetPath);
            node.AppendChild(snode);
            snode = XmlUtils.CreateNode(doc, "Type", TargetInfo.TargetType);
            node.AppendChild(snode);

            xmlList.Add(new KeyValuePair<String, double>("Azimuth", TargetInfo.Azimuth));
            xmlList.Add(new KeyValuePair<String, double>("Elevation", TargetInfo.Elevation));
            // The XML name TargetRange carries Distance, and FromXml maps it back to Distance.
            xmlList.Add(new KeyValuePair<String, double>("TargetRange", TargetInfo.Distance));
            xmlList.Add(new KeyValuePair<String, double>("Height", TargetInfo.Height));
            xmlList.Add(new KeyValuePair<String, double>("IdealX", TargetInfo.IdealX));
            xmlList.Add(new KeyValuePair<String, double>("IdealY", TargetInfo.IdealY));
            xmlList.Add(new KeyValuePair<String, double>("IdealZ", TargetInfo.IdealZ));
            xmlList.Add(new KeyValuePair<String, double>("RealX", TargetInfo.RealX));
            xmlList.Add(new KeyValuePair<String, double>("RealY", TargetInfo.RealY));
            xmlList.Add(new KeyValuePair<String, double>("RealZ", TargetInfo.RealZ));
            // HeightOffset and Parameter are written only when they are non-zero, so a zero value
            // shows up as a missing element. On reading, a missing element leaves the default of a
            // new TargetScanInfo.
            if (TargetInfo.HeightOffset != 0)
                xmlList.Add(new KeyValuePair<String, double>("HeightOffset", TargetInfo.HeightOffset));
            if (TargetInfo.Parameter != 0)
                xmlList.Add(new KeyValuePair<String, double>("Parameter", TargetInfo.Parameter));
            XmlUtils.CreateNode(doc, node, xmlList);
            parentNode.AppendChild(node);
            return node;
        }

        /// <summary>
        /// lese ein Target
        /// </summary>
        /// <param name="root"></param>
        public override void FromXml(XmlNode root)
        {
            // Shared job fields are read first, then the target data from the same element's
            // children.
            base.FromXml(root);
            // A fresh TargetScanInfo replaces any earlier one, so values from a previous read
            // never remain.
            TargetInfo = new TargetScanInfo();
            foreach (XmlNode n in root.ChildNodes)
            {
                // Each child is parsed inside its own try. A value that cannot be parsed leaves
                // that field untouched, and reading goes on.
                try
                {
                    // Names are matched case-sensitively, and unknown elements, including any the
                    // base class reads, fall through without effect.
                    switch (n.Name)
                    {
                        case "Id":
                            TargetInfo.Id = n.InnerText;
                            break;
                        case "TargetFname":
                            TargetInfo.TargetPath = n.InnerText;
                            break;
                        case "Type":
                            TargetInfo.TargetType = n.InnerText;
                            break;
                        case "Azimuth":
                            TargetInfo.Azimuth = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "Elevation":
                            TargetInfo.Elevation = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "TargetRange":
                            TargetInfo.Distance = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "Height":
                            TargetInfo.Height = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "IdealX":
                            TargetInfo.IdealX = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "IdealY":
                            TargetInfo.IdealY = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "IdealZ":
                            TargetInfo.IdealZ = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "RealX":
                            TargetInfo.RealX = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "RealY":
                            TargetInfo.RealY = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "RealZ":
                            TargetInfo.RealZ = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "HeightOffset":
                            TargetInfo.HeightOffset = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "Parameter":
                            TargetInfo.Parameter = XmlUtils.FloatFromString(n.InnerText);
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public override SelectableObjectType ObjectType()
        {
            return SelectableObjectType.Target;
        }
    }
}
