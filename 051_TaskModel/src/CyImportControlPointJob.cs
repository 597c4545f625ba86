/*
 * Converts one control point (id, type, height and fixed X/Y/Z) to and from a ControlPoint XML
 * element. ToXml writes the id and type as text children and hands the four numbers to XmlUtils as
 * name/value pairs. FromXml builds a new ControlPointInfo by matching child element names.
 * CyImportProjectJob uses this class only as a converter: it makes a short-lived instance for each
 * ControlPointInfo it writes and each ControlPoint element it reads, and keeps just TargetInfo.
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
    internal class CyImportControlPointJob : CyImportJob, ICyImportControlPointJob
    {
        public CyImportControlPointJob(string fileName)
            : base(fileName, CyJobType.Target)
        {
        }
        public ControlPointInfo TargetInfo { get; set; }

        /// <summary>
        /// Unlike the target job, base.ToXml is not called here, so the element holds only the
        /// children written below. With TargetInfo unset the method returns null and nothing is
        /// attached to parentNode.
        /// </summary>
        public override XmlElement ToXml(XmlElement parentNode)
        {
            XmlDocument doc = parentNode.OwnerDocument;
            XmlElement node = doc.CreateElement("ControlPoint");

            if (TargetInfo == null) return null;
            IList<KeyValuePair<String, double>> xmlList = new List<KeyValuePair<String, double>>();
            XmlElement snode = XmlUtils.CreateNode(doc, "Id", TargetInfo.Id);
            node.AppendChild(snode);
            node.AppendChild(snode);
            snode = XmlUtils.CreateNode(doc, "Type", TargetInfo.TargetType);
            node.AppendChild(snode);

            xmlList.Add(new KeyValuePair<String, double>("Height", TargetInfo.Height));
            xmlList.Add(new KeyValuePair<String, double>("FixedX", TargetInfo.FixedX));
            xmlList.Add(new KeyValuePair<String, double>("FixedY", TargetInfo.FixedY));
            xmlList.Add(new KeyValuePair<String, double>("FixedZ", TargetInfo.FixedZ));
            XmlUtils.CreateNode(doc, node, xmlList);
            // The element is attached to parentNode only after all children are built, and it is
            // returned to the caller.
            parentNode.AppendChild(node);
            return node;
        }

        /// <summary>
        /// lese ein Target
        /// </summary>
        /// <param name="root"></param>
        public override void FromXml(XmlNode root)
        {
            // The shared job fields are read by the base class before the control point data.
            base.FromXml(root);
            // Any earlier TargetInfo is replaced, so fields without a matching child keep the
            // defaults of a new ControlPointInfo.
            TargetInfo = new ControlPointInfo();
            foreach (XmlNode n in root.ChildNodes)
            {
                // Each child is parsed on its own. A value that fails to parse is skipped, that
                // field stays as it was, and the loop goes on with the next element.
                try
                {
                    // Names are matched case-sensitively, and unknown child elements are ignored.
                    switch (n.Name)
                    {
                        case "Id":
                            TargetInfo.Id = n.InnerText;
                            break;
                        case "Type":
                            TargetInfo.TargetType = n.InnerText;
                            break;
                        case "Height":
                            TargetInfo.Height = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "FixedX":
                            TargetInfo.FixedX = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "FixedY":
                            TargetInfo.FixedY = XmlUtils.FloatFromString(n.InnerText);
                            break;
                        case "FixedZ":
                            TargetInfo.FixedZ = XmlUtils.FloatFromString(n.InnerText);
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
