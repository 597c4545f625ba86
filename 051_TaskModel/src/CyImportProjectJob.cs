/*
 * Represents an import job for a whole project or for a single station, holding child jobs and an
 * optional list of control points, and converts it to and from XML. FromXml reads the Name
 * attribute, then either the project path or an optional CreateNode flag, and turns each
 * ControlPoint child into a ControlPointInfo through CyImportControlPointJob. ToXml writes the
 * attributes, then the child jobs, then the control points. FromXml here picks up only the
 * ControlPoint children. Information builds an indented text summary, and ObjectType reports
 * station or project.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using SelviZa.LinearAlgebra;
using SelviZa.Cyclone.Scan;
using System.Collections;


namespace TaskModel
{
    internal class CyImportProjectJob : CyImportJob, ICyImportProjectJob
    {
        public CyImportProjectJob(string projectname, CyJobType type)
            : base(projectname, type)
        {
            // Stays null until it is set or read from XML, and ToXml writes the attribute only
            // when it has a value.
            CreateNode = null;
        }


        #region Xml

        /// <summary>
        /// lese die Jobliste
        /// </summary>
        /// <param name="root"></param>
        public override void FromXml(XmlNode root)
        {
            // Name is read first because station jobs also use it as their full file name.
            Name = ((XmlElement)root).GetAttribute("Name");
            if (IsProjectJob)
            {
                FullFileName = ((XmlElement)root).GetAttribute("ProjectPath");
            }
            else
            {
                FullFileName = Name;
                Boolean bCreateNode;

                // CreateNode is overwritten only when the attribute exists and Boolean.TryParse
                // accepts it ("True" or "false" in any case). Otherwise it keeps its previous
                // value.
                if (((XmlElement)root).HasAttribute("CreateNode"))
                {
                    bCreateNode = false;
                    if (Boolean.TryParse(((XmlElement)root).GetAttribute("CreateNode"), out bCreateNode))
                    {
                        CreateNode = bCreateNode;
                    }
                }
            }
            // The list is replaced on every read, so control points from an earlier read are
            // dropped. It ends up empty, not null, when there is no ControlPoint child.
            ControlPoints = new List<ControlPointInfo>();
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "ControlPoint")
                {
                    // The job serves only as a parser: its TargetInfo is kept and the job itself
                    // is discarded. Its file name is irrelevant here.
                    CyImportControlPointJob job = new CyImportControlPointJob("");
                    job.FromXml(node);
                    ControlPoints.Add(job.TargetInfo);
                }
            }
        }

        public override XmlElement ToXml(XmlElement parentNode)
        {
            XmlDocument doc = parentNode.OwnerDocument;
            XmlElement node = doc.CreateElement(XmlHeader());
            if (IsProjectJob)
            {
                node.SetAttribute("ProjectPath", FullFileName);
            }
            if (IsStationJob)
            {
                if (CreateNode.HasValue)
                {
                    // Written as "True" or "False", which the TryParse in FromXml reads back.
                    node.SetAttribute("CreateNode", (Boolean)CreateNode == true ? "True" : "False");
                }
            }
            node.SetAttribute("Name", Name);
            // Child jobs are written before the control points, each passing this element as its
            // parent.
            foreach (CyImportJob job in this.ChildJobs)
            {
                job.ToXml(node);
            }

            // ControlPoints is null when it was never read or set, and then no ControlPoint
            // elements are written.
            if (ControlPoints != null)
            {
                CyImportControlPointJob job;
                foreach(ControlPointInfo info in ControlPoints)
                {
                    // A temporary job wraps each ControlPointInfo so that its ToXml produces the
                    // ControlPoint element under node.
                    job = new CyImportControlPointJob(info.Id);
                    job.TargetInfo = info;
                    job.ToXml(node);
                }
            }
            parentNode.AppendChild(node);
            return node;
        }
        #endregion
        /// <summary>
        /// Project jobs get two spaces of indent and their path in parentheses, while station jobs
        /// get four spaces. The text of each child follows, then one line per control point. The
        /// coordinates are joined by plain string concatenation, so they use the current culture's
        /// number format. For example, 1.5, 2, 3 gives "1.5,2,3" where the decimal sign is a point.
        /// </summary>
        public override String Information()
        {
            String info;
            if (IsProjectJob)
            {
                info = "  " + Name + "(" + FullFileName + ")" + "\r\n";
            }
            else
            {
                info = "    " + Name + "\r\n";
            }
            foreach (ICyImportJob job in ChildJobs)
            {
                // Every child job must implement ICySelectableObject, or this cast throws
                // InvalidCastException.
                ICySelectableObject job_item = (ICySelectableObject)job;
                string jinfo = job_item.Information();
                info += jinfo;
            }
            if(ControlPoints != null)
            {
                foreach(ControlPointInfo info1 in ControlPoints)
                {
                    info = info + info1.FixedX + ",";
                    info = info + info1.FixedY + ",";
                    info = info + info1.FixedZ + "\r\n";
                }
            }
            return info;

        }

        public IList<ControlPointInfo> ControlPoints
        {
            get;
            set;
        }

        public bool ? CreateNode { get; set; }

        public override SelectableObjectType ObjectType()
        {
            if (IsStationJob)
            {
                return SelectableObjectType.Station;
            }
            else
            {
                return SelectableObjectType.Project;
            }
        }
    }
}
