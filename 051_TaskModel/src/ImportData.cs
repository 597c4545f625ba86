/*
 * Builds and reads the XML form of an import job tree. XmlUtils holds static helpers that turn
 * numbers, vectors, quaternions, transforms and camera models into nested elements and back, and
 * its number formatting and parsing use the invariant culture, so text written on one locale
 * parses on another. Each job class writes itself in ToXml by taking the element from its base and
 * appending its own fields, and restores itself in FromXml by matching child element names while
 * ignoring names it does not know. XmlUtils.FromXml and ProjectFromXml walk a loaded tree
 * recursively: CyJobFactory maps each child element name to a job type, and the job it creates is
 * filled and attached to its parent. The scanworld job uses the ImportOptions flags to choose
 * which kinds of child jobs it writes, and the auto target job can also write a 41 by 41 thumbnail
 * to a binary file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using SelviZa.LinearAlgebra;
using static SelviZa.Cyclone.Utils.HxiCom;
using SelviZa.TruViewPublish.API;

namespace TaskModel
{
    /// <summary>
    /// Import data is stored in a job tree.
    ///
    ///  ProjectJob
    ///      StationJob(ScanWorld)
    ///          ImageJob(Image)
    ///              Image
    ///              .
    ///          VrsJob(CUBE Image)
    ///              PanoCube
    ///              .
    ///          ScanJob(Scan)
    ///              MapJob(File)
    ///                  DepthMap
    ///                  .
    ///              .
    ///          TargetJob(Target)
    ///              
    ///          AutoTargetJob(AutoTarget)
    ///  .
    /// 
    /// </summary>

    #region Utilities

    /// <summary>
    /// Type of Job.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum CyJobType
    {
        /// <summary>
        /// None is the zero value and the one the recursive readers below skip, so an element whose
        /// name maps to None is never turned into a child job.
        /// </summary>
        None = 0,   //should not be used
        File,       //generic file object
        Project,
        Station,
        ScanWorld,
        Image,
        CubeImage,
        Scan,
        Target,
        AutoTarget,
    }
    /// <summary>
    /// XmlUtils is a collection of utilities for creating XmlNodes.
    /// Create doc, create nodes with Key/XmlText/values, etc.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class XmlUtils
    {
        /// <summary>
        /// Returns a document holding an XML declaration followed by a single root element named
        /// rootName with no namespace; callers add their content under DocumentElement.
        /// </summary>
        public static XmlDocument CreateDocument(string rootName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // XmlDocument.CreateNode with XmlDeclaration produces a version 1.0 declaration, and
            // it must be appended before the root element so it comes first in the output.
            XmlNode docNode = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmlDoc.AppendChild(docNode);
            XmlElement projNode = xmlDoc.CreateElement("", rootName, "");
            xmlDoc.AppendChild(projNode);
            return xmlDoc;
        }
        /// <summary>
        /// Produces an element whose only child is a text node holding value, for example key
        /// "Method" and value "Auto" give &lt;Method&gt;Auto&lt;/Method&gt;; the text node starts
        /// out holding the key but is overwritten by the next line.
        /// </summary>
        public static XmlElement CreateNode(XmlDocument xmlDoc, string key, string value)
        {
            XmlElement xmlEle = xmlDoc.CreateElement(key);
            XmlText xmlText = xmlDoc.CreateTextNode(key);
            xmlText.Value = value;
            xmlEle.AppendChild(xmlText);
            return xmlEle;
        }

        /// <summary>
        /// Appends one more text node to an existing element and hands the same element back, so
        /// calls can be chained; text already present is kept.
        /// </summary>
        public static XmlElement AddText(XmlDocument xmlDoc, XmlElement childNode, string value)
        {
            XmlText xmlText = xmlDoc.CreateTextNode("");
            xmlText.Value = value;
            childNode.AppendChild(xmlText);
            return childNode;
        }

        /// <summary>
        /// The double is formatted with the invariant culture, so 1.5 is written as "1.5" and never
        /// "1,5", which is what DoubleFromString expects when the value is read back.
        /// </summary>
        public static XmlElement CreateNode(XmlDocument xmlDoc, string key, double value)
        {
            string valueStr = StringFromDouble(value);
            return CreateNode(xmlDoc, key, valueStr);
        }
        /// <summary>
        /// Writes &lt;key&gt;&lt;X&gt;..&lt;/X&gt;&lt;Y&gt;..&lt;/Y&gt;&lt;/key&gt;; Vec2DFromXml
        /// reads exactly these two child names, so renaming either here breaks reading.
        /// </summary>
        public static XmlElement CreateNode(XmlDocument xmlDoc, string key, Vector2D value)
        {
            XmlElement xmlEle = xmlDoc.CreateElement(key);
            xmlEle.AppendChild(CreateNode(xmlDoc, "X", value.X));
            xmlEle.AppendChild(CreateNode(xmlDoc, "Y", value.Y));
            return xmlEle;
        }
        public static XmlElement CreateNode(XmlDocument xmlDoc, string key, Vector3D value)
        {
            XmlElement xmlEle = xmlDoc.CreateElement(key);
            xmlEle.AppendChild(CreateNode(xmlDoc, "X", value.X));
            xmlEle.AppendChild(CreateNode(xmlDoc, "Y", value.Y));
            xmlEle.AppendChild(CreateNode(xmlDoc, "Z", value.Z));
            return xmlEle;
        }
        /// <summary>
        /// Stores the vector part under UVW and the scalar part under Scale; QuatFromXml rebuilds
        /// the quaternion as (UVW.X, UVW.Y, UVW.Z, Scale), so the two must keep the same names.
        /// </summary>
        public static XmlElement CreateNode(XmlDocument xmlDoc, string key, Quaternion value)
        {
            XmlElement xmlEle = xmlDoc.CreateElement(key);
            xmlEle.AppendChild(CreateNode(xmlDoc, "UVW", value.Uvw));
            xmlEle.AppendChild(CreateNode(xmlDoc, "Scale", value.Scalar));
            return xmlEle;
        }
        /// <summary>
        /// Appends one element per pair straight under rootNode, in list order, and creates no
        /// wrapper element; an empty list adds nothing.
        /// </summary>
        public static void CreateNode(XmlDocument xmlDoc, XmlElement rootNode,
                                      IList<KeyValuePair<string, double>> list)
        {
            XmlElement node;
            foreach (KeyValuePair<string, double> pair in list)
            {
                node = CreateNode(xmlDoc, pair.Key, pair.Value);
                rootNode.AppendChild(node);
            }
        }
        /// <summary>
        /// Shorts are widened to double and written as whole-number text, for example 12 becomes
        /// "12", so IntFromString can read them back.
        /// </summary>
        public static void CreateNode(XmlDocument xmlDoc, XmlElement rootNode,
                              IList<KeyValuePair<string, short>> list)
        {
            XmlElement node;
            foreach (KeyValuePair<string, short> pair in list)
            {
                node = CreateNode(xmlDoc, pair.Key, (double)pair.Value);
                rootNode.AppendChild(node);
            }
        }
        public static void CreateNode(XmlDocument xmlDoc, XmlElement rootNode,
                                      IList<KeyValuePair<string, int>> list)
        {
            XmlElement node;
            foreach (KeyValuePair<string, int> pair in list)
            {
                node = CreateNode(xmlDoc, pair.Key, (double)pair.Value);
                rootNode.AppendChild(node);
            }
        }
        public static void CreateNode(XmlDocument xmlDoc, XmlElement rootNode,
                                      IList<KeyValuePair<string, string>> list)
        {
            XmlElement node;
            foreach (KeyValuePair<string, string> pair in list)
            {
                node = CreateNode(xmlDoc, pair.Key, pair.Value);
                rootNode.AppendChild(node);
            }
        }
        /// <summary>
        /// A transform becomes &lt;key&gt; holding Quat, Translation and Scale; this Scale sits one
        /// level above the quaternion's own Scale child, so the two do not clash.
        /// </summary>
        public static XmlElement CreateNode(XmlDocument xmlDoc, string key, Transform trans)
        {
            XmlElement xmlEle = xmlDoc.CreateElement(key);
            xmlEle.AppendChild(CreateNode(xmlDoc, "Quat", trans.Quaternion));
            xmlEle.AppendChild(CreateNode(xmlDoc, "Translation", trans.Translation));
            xmlEle.AppendChild(CreateNode(xmlDoc, "Scale", trans.Scale));
            return xmlEle;
        }
        public static string StringFromBool(bool value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Unlike the other parsers here, this never throws: text that is null or not
        /// "True"/"False" in any letter case gives false.
        /// </summary>
        public static bool BoolFromString(string str)
        {
            bool boolValue;
            if (bool.TryParse(str,out boolValue))
            {
                return boolValue;
            }
            return false;
        }
        public static string StringFromInt(int value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Throws on text that is not a plain integer, so a double string such as "3.5" is
        /// rejected; callers with no try block pass the exception on.
        /// </summary>
        public static int IntFromString(string str)
        {
            return int.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string StringFromFloat(float value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public static float FloatFromString(string str)
        {
            return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string StringFromDouble(double value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public static double DoubleFromString(string str)
        {
            return double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Each child's text is parsed before its name is checked, and any parse failure is
        /// swallowed, so a bad or missing X or Y leaves that component at the Vector2D default
        /// rather than aborting the read.
        /// </summary>
        public static Vector2D Vec2DFromXml(XmlNode root)
        {
            Vector2D vec = new Vector2D();
            double valueDouble;
            foreach (XmlNode node in root.ChildNodes)
            {
                try
                {
                    valueDouble = XmlUtils.DoubleFromString(node.InnerText);
                    switch (node.Name)
                    {
                        case "X": vec.X = valueDouble; break;
                        case "Y": vec.Y = valueDouble; break;
                    }
                }
                catch
                { }
            }
            return vec;
        }
        public static Vector3D Vec3DFromXml(XmlNode root)
        {
            Vector3D vec = new Vector3D();
            double valueDouble;
            foreach (XmlNode node in root.ChildNodes)
            {
                try
                {
                    valueDouble = XmlUtils.DoubleFromString(node.InnerText);
                    switch (node.Name)
                    {
                        case "X": vec.X = valueDouble; break;
                        case "Y": vec.Y = valueDouble; break;
                        case "Z": vec.Z = valueDouble; break;
                    }
                }
                catch
                { }
            }
            return vec;
        }
        /// <summary>
        /// A missing UVW leaves a default vector and a missing Scale leaves 0.0, so an empty Quat
        /// element yields the quaternion (x, y, z, 0) built from those defaults.
        /// </summary>
        public static Quaternion QuatFromXml(XmlNode root)
        {
            Vector3D vec = new Vector3D();
            double scale = 0.0;
            foreach (XmlNode node in root.ChildNodes)
            {
                try
                {
                    switch (node.Name)
                    {
                        case "UVW": vec = XmlUtils.Vec3DFromXml(node); break;
                        case "Scale": scale = XmlUtils.DoubleFromString(node.InnerText); break;
                    }
                }
                catch
                { }
            }
            Quaternion quat = new Quaternion(vec.X, vec.Y, vec.Z, scale);
            return quat;
        }
        /// <summary>
        /// Defaults are scale 1.0, the default translation and a null quaternion; each is replaced
        /// only when its child element is present and parses, and the null is passed to the
        /// Transform constructor when Quat is absent.
        /// </summary>
        public static Transform TransFromXml(XmlNode root)
        {
            Vector3D translation = new Vector3D();
            Quaternion quat = null;
            double scale = 1.0;
            foreach (XmlNode node in root.ChildNodes)
            {
                try
                {
                    switch (node.Name)
                    {
                        case "Quat": quat = XmlUtils.QuatFromXml(node); break;
                        case "Scale": scale = XmlUtils.DoubleFromString(node.InnerText); break;
                        case "Translation": translation = XmlUtils.Vec3DFromXml(node); break;
                    }
                }
                catch
                { }
            }
            Transform trans = new Transform(quat, translation, scale);
            return trans;
        }
        /// <summary>
        /// Writes eight camera fields as direct children of parentNode, with no wrapper element,
        /// which is why CameraModelFromXml is given the job element itself.
        /// </summary>
        public static void CameraModelToXml(XmlDocument xmlDoc, System.Xml.XmlElement parentNode, 
                                            SelviZa.TruViewPublish.API.Interface.ICyImpPerspectiveCameraModel cameraModel)
        {
            System.Xml.XmlElement cameraNode;

            cameraNode = XmlUtils.CreateNode(xmlDoc, "FocalLength", cameraModel.FocalLength);
            parentNode.AppendChild(cameraNode);

            cameraNode = XmlUtils.CreateNode(xmlDoc, "HorizontalScale", cameraModel.HorizontalScale);
            parentNode.AppendChild(cameraNode);

            cameraNode = XmlUtils.CreateNode(xmlDoc, "ImageCenter", cameraModel.ImageCenter);
            parentNode.AppendChild(cameraNode);

            cameraNode = XmlUtils.CreateNode(xmlDoc, "PixelScale", cameraModel.PixelScale);
            parentNode.AppendChild(cameraNode);

            cameraNode = XmlUtils.CreateNode(xmlDoc, "RadialDistortionFactors", cameraModel.RadialDistortionFactors);
            parentNode.AppendChild(cameraNode);

            cameraNode = XmlUtils.CreateNode(xmlDoc, "TangentialDistortionFactors", cameraModel.TangentialDistortionFactors);
            parentNode.AppendChild(cameraNode);

            // PixelCount is an int[2] and is written through the Vector2D layout, so width and
            // height appear as X and Y and are cast back to int when read.
            cameraNode = XmlUtils.CreateNode(xmlDoc, "PixelCount", new Vector2D(cameraModel.PixelCount[0], cameraModel.PixelCount[1]));
            parentNode.AppendChild(cameraNode);

            cameraNode = XmlUtils.CreateNode(xmlDoc, "WorldToCameraTransform", cameraModel.WorldToCameraTransform);
            parentNode.AppendChild(cameraNode);
        }
        /// <summary>
        /// Each recognised child sets one property, and a failure on one child is swallowed so the
        /// rest still load; properties whose elements are missing or bad keep whatever value the
        /// model already had.
        /// </summary>
        public static void CameraModelFromXml(XmlNode parentNode,
                                    SelviZa.TruViewPublish.API.Interface.ICyImpPerspectiveCameraModel cameraModel)
        {
            Vector2D vec;
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                try
                {
                    switch (node.Name)
                    {
                        case "FocalLength":
                            cameraModel.FocalLength = XmlUtils.DoubleFromString(node.InnerText);
                            break;

                        case "HorizontalScale":
                            cameraModel.HorizontalScale = XmlUtils.DoubleFromString(node.InnerText);
                            break;

                        case "ImageCenter":
                            cameraModel.ImageCenter = XmlUtils.Vec2DFromXml(node);
                            break;
                        case "PixelScale":
                            cameraModel.PixelScale = XmlUtils.Vec2DFromXml(node);
                            break;
                        case "RadialDistortionFactors":
                            cameraModel.RadialDistortionFactors = XmlUtils.Vec2DFromXml(node);
                            break;
                        case "TangentialDistortionFactors":
                            cameraModel.TangentialDistortionFactors = XmlUtils.Vec2DFromXml(node);
                            break;
                        case "PixelCount":
                            vec = XmlUtils.Vec2DFromXml(node);
                            // The cast truncates toward zero, so a stored 4000 gives 4000 and a
                            // stored 4000.7 would give 4000; indexes 0 and 1 take width and
                            // height.
                            cameraModel.PixelCount = new int[2]{(int)vec.X, (int)vec.Y};
                            break;
                        case "WorldToCameraTransform":
                            cameraModel.WorldToCameraTransform = XmlUtils.TransFromXml(node);
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #region from/toXml that doesn't require non-static class

        /// <summary>
        /// Create Child Job
        ///   <CyJobType>
        ///       "Name"  fullFilename or FolderPath
        ///       <objectSpecificInfo/>
        ///       ChildJob*
        ///   </CyJobType>
        /// </summary>
        /// <param name="job"></param>
        /// <param name="root"></param>
        public static void FromXml(ICyImportJob job, XmlNode root)
        {
            // The job reads its own fields first, and children are created only when HasChildJob
            // reports it can hold them; leaf jobs stop here.
            job.FromXml(root);
            if (job.HasChildJob())
            {
                ICyImportJob childJob;
                CyJobType jobType;
                foreach (XmlNode child in root.ChildNodes)
                {
                    // The element name selects the job type, so object fields stored next to child
                    // jobs, such as camera values, are passed over here whenever their names map
                    // to None.
                    jobType = CyJobFactory.TypeFromString(child.Name);
                    if (jobType == CyJobType.None)
                    {
                        continue;
                    }
                    childJob = CyJobFactory.CreateJob(jobType);
                    // Recursion fills the new job and its whole subtree before it is attached, so
                    // the parent never holds a half-read child.
                    XmlUtils.FromXml(childJob, child);
                    job.AddChildJob(childJob);
                }
            }
        }
        /// <summary>
        /// Create Child Job
        ///   <CyJobType>
        ///       "Name"  fullFilename or FolderPath
        ///       <objectSpecificInfo/>
        ///       ChildJob*
        ///   </CyJobType>
        /// </summary>
        /// <param name="job"></param>
        /// <param name="root"></param>
        public static void ProjectFromXml(ICyImportJob job, XmlNode root)
        {
            ((ICySelectableObject)(object)job).ProjectFromXml(root);
            // Same walk as FromXml, but each job is read through its selectable-object
            // ProjectFromXml and the recursion stays on this path for every descendant.
            if (job.HasChildJob())
            {
                ICyImportJob childJob;
                CyJobType jobType;
                foreach (XmlNode child in root.ChildNodes)
                {
                    jobType = CyJobFactory.TypeFromString(child.Name);
                    if (jobType == CyJobType.None)
                    {
                        continue;
                    }
                    childJob = CyJobFactory.CreateJob(jobType);
                    XmlUtils.ProjectFromXml(childJob, child);
                    job.AddChildJob(childJob);
                }
            }
        }
        #endregion
    }


    #endregion

    #region Station/ScanWorld

    /// <summary>
    /// ScanWorld/station is used to store station/scanworld information
    /// </summary>
    class CyImportScanWorldJob : CyImportProjectJob, ICyImportScanWorldJob
    {
        /// <summary>
        /// The file name doubles as the scanworld name, and the job type is fixed to ScanWorld.
        /// </summary>
        public CyImportScanWorldJob(string fileName)
            : base(fileName, CyJobType.ScanWorld)
        {
        }

        #region ICyImportScanWorldJob Members

        /// <summary>
        /// Station's InstrumentHeight, +'ve if IH is above ground
        /// </summary>
        public double InstrumentHt { get; set; }
        /// <summary>
        /// If setup information exists
        /// </summary>
        public bool HasTransformation { get; set; }

        /// <summary>
        /// Written only when HasTransformation is true, so it must be set before ToXml runs with
        /// that flag on.
        /// </summary>
        public CySetupInfo SwInfo { get; set; } //setup Information
        public string SetupReport { get; set; }

        /// <summary>
        /// Writes only the children whose JobType equals jobType, in their ChildJobs order, each
        /// one under node; calling it once per type groups the output by type.
        /// </summary>
        public void AddChildXml(XmlElement node, CyJobType jobType)
        {
            foreach (ICyImportJob child in ChildJobs)
            {
                if (child.JobType != jobType)
                    continue;
                child.ToXml(node);
            }
        }
        /// <summary>
        /// The file name comes from the Name attribute, and InstrumentHt and HasTransformation are
        /// reset first, so elements missing from the XML give 0.0 and false rather than values left
        /// from an earlier read.
        /// </summary>
        public override void FromXml(XmlNode root)
        {
            this.FullFileName = ((XmlElement)root).GetAttribute("Name");
            this.Name = this.FullFileName; //Yes!! the name is the full filename for internal scanworld/station import
            InstrumentHt = 0.0;
            HasTransformation = false;
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.Name)
                {
                    // WorldTransform is not reset above, so when this element is absent the
                    // transform already on the job is kept; ToXml leaves it out whenever it is the
                    // identity.
                    case "WorldTransform": WorldTransform = XmlUtils.TransFromXml(node); break;
                    case "InstrumentHt": InstrumentHt = XmlUtils.DoubleFromString(node.InnerText); break;
                    case "HasTransformation": HasTransformation = XmlUtils.BoolFromString(node.InnerText); break;
                    case "SetupInfo":
                        {
                            SwInfo = new CySetupInfo();
                            SwInfo.FromXml(node);
                            break;
                        }
                    case "SetupReport": SetupReport = node.InnerText; break;
                }
            }
            return;
        }
        /// <summary>
        /// Builds the scanworld element in full, with fields first and then child jobs grouped as
        /// Image, CubeImage, Scan, File, Target and AutoTarget, and attaches it to parentNode only
        /// at the end.
        /// </summary>
        public override XmlElement ToXml(XmlElement parentNode)
        {
            XmlDocument xmlDoc = parentNode.OwnerDocument;
            XmlElement scanworldNode = xmlDoc.CreateElement(this.XmlHeader());
            scanworldNode.SetAttribute("Name", Name);
            XmlElement childNode;
            if (!WorldTransform.IsIdentity)
            {
                childNode = XmlUtils.CreateNode(xmlDoc, "WorldTransform", WorldTransform);
                scanworldNode.AppendChild(childNode);
            }
            childNode = XmlUtils.CreateNode(xmlDoc, "InstrumentHt", this.InstrumentHt);
            scanworldNode.AppendChild(childNode);
            // Written as "True" or "False", which BoolFromString reads back through bool.TryParse.
            childNode = XmlUtils.CreateNode(xmlDoc, "HasTransformation", this.HasTransformation.ToString());
            scanworldNode.AppendChild(childNode);
            // SetupInfo is written only when this flag is true, so a reader finds SetupInfo only
            // when HasTransformation reads back true.
            if (HasTransformation)
            {
                childNode = SwInfo.CreateXml(scanworldNode);
                scanworldNode.AppendChild(childNode);
            }
            if(!string.IsNullOrEmpty(this.SetupReport))
            {
                childNode = XmlUtils.CreateNode(xmlDoc, "SetupReport", this.SetupReport);
                scanworldNode.AppendChild(childNode);
            }
            // Each ImportOptions flag decides whether one group of child jobs is written; with a
            // flag off those children are missing from the XML and are not rebuilt on the next
            // read.
            if (ImportOptions.ImportImages)
            {
                AddChildXml(scanworldNode, CyJobType.Image);
                AddChildXml(scanworldNode, CyJobType.CubeImage);
            }
            if (ImportOptions.ImportScans)
            {
                AddChildXml(scanworldNode, CyJobType.Scan);
                AddChildXml(scanworldNode, CyJobType.File);
            }

            if (ImportOptions.ImportTargets)
            {
                AddChildXml(scanworldNode, CyJobType.Target);
            }
            if (ImportOptions.FindAutoTargets)
            {
                AddChildXml(scanworldNode, CyJobType.AutoTarget);
            }
            // Appending happens after all children are built, so the parent receives the finished
            // subtree in one step.
            parentNode.AppendChild(scanworldNode);
            return scanworldNode;
        }


        #endregion

        #region ICyImportSelectableObject Members
        public override SelectableObjectType ObjectType()
        {
            return SelectableObjectType.Scanworld;
        }

        #endregion
    }
    /// <summary>
    /// CySetupInfo stores the Registration Information of a given ScanWorld
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CySetupInfo
    {
        /// <summary>
        /// Registration fields of one scanworld; NumberControls sets how many entries of
        /// RegInfoList CreateXml writes.
        /// </summary>
        public string Method;
        public string Time;
        public int NumberControls;
        public Vector3D SigmaPos;
        public Vector3D SigmaAng;
        public float LimitPosition;
        public float LimitHeight;
        public float LimitAngle;
        public IList<RegInfo> RegInfoList;

        public CySetupInfo()
        {
            RegInfoList = new List<RegInfo>();
        }

        /// <summary>
        /// Copies a SetupInfo; the sigma vectors are set only when both source arrays are present
        /// and otherwise stay null, and regInfoList is stored as given rather than copied here.
        /// </summary>
        public CySetupInfo(SetupInfo setupInfo, IList<RegInfo> regInfoList)
        {
            Method = setupInfo.Method;
            Time = setupInfo.Time;
            NumberControls = setupInfo.numberControls;
            if (setupInfo.sigmaPos != null && setupInfo.sigmaAng != null)
            {
                SigmaPos = new Vector3D(setupInfo.sigmaPos[0], setupInfo.sigmaPos[1], setupInfo.sigmaPos[2]);
                SigmaAng = new Vector3D(setupInfo.sigmaAng[0], setupInfo.sigmaAng[1], setupInfo.sigmaAng[2]);
            }
            LimitPosition = setupInfo.LimitPosition;
            LimitHeight = setupInfo.LimitHeight;
            LimitAngle = setupInfo.LimitAngle;
            RegInfoList = regInfoList;
        }
        /// <summary>
        /// Writes the scalar fields under the tag names FromXml reads, where Time goes under
        /// DateTime, followed by one element per control point.
        /// </summary>
        public XmlElement CreateXml(XmlElement parentNode)
        {
            XmlDocument xmlDoc = parentNode.OwnerDocument;
            XmlElement xmlEle = xmlDoc.CreateElement("SetupInfo");
            XmlElement node = XmlUtils.CreateNode(xmlDoc, "Method", Method);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "DateTime", Time);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "numberControls", (double)NumberControls);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "sigmaPos", SigmaPos);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "sigmaAng", SigmaAng);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "LimitPosition", (double)LimitPosition);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "LimitHeight", (double)LimitHeight);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "LimitAngle", (double)LimitAngle);
            xmlEle.AppendChild(node);
            // Reads RegInfoList[0] through RegInfoList[NumberControls-1], so the list must hold at
            // least NumberControls entries; the keys are 1-based, for example three controls give
            // Target1, Target2 and Target3.
            for (int i = 0; i < NumberControls; i++)
            {
                string key = string.Format("Target{0}", i + 1);
                XmlElement regNode = CreateXml(xmlEle, key, RegInfoList[i]);
                xmlEle.AppendChild(regNode);
            }
            return xmlEle;
        }
        /// <summary>
        /// Each control point element holds TargetId, ControlId and the weight as text children.
        /// </summary>
        public XmlElement CreateXml(XmlElement parentNode, string key, RegInfo regInfo)
        {
            XmlDocument xmlDoc = parentNode.OwnerDocument;
            XmlElement xmlEle = xmlDoc.CreateElement(key);
            XmlElement node = XmlUtils.CreateNode(xmlDoc, "TargetId", regInfo.targetId);
            xmlEle.AppendChild(node);
            node = XmlUtils.CreateNode(xmlDoc, "ControlId", regInfo.controlId);
            xmlEle.AppendChild(node);
            // RegInfoFromXml reads the same "Weigth" key, so both spellings must change together.
            node = XmlUtils.CreateNode(xmlDoc, "Weigth", (double)regInfo.weight);
            xmlEle.AppendChild(node);
            return xmlEle;
        }
        /// <summary>
        /// Starts from empty ids and weight 0, so any child that is missing keeps those values; the
        /// weight is parsed as double and then narrowed to float.
        /// </summary>
        public RegInfo RegInfoFromXml(XmlNode root)
        {
            RegInfo regInfo = new RegInfo() { targetId = "", controlId = "", weight = 0.0f };
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.Name)
                {
                    case "TargetId": regInfo.targetId = node.InnerText; break;
                    case "ControlId": regInfo.controlId = node.InnerText; break;
                    case "Weigth": regInfo.weight = (float)(XmlUtils.DoubleFromString(node.InnerText)); break;
                }
            }
            return regInfo;
        }
        /// <summary>
        /// Reads fields by element name with no try block, so one malformed number throws and stops
        /// the read partway through.
        /// </summary>
        public void FromXml(XmlNode root)
        {
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Method": Method = node.InnerText; break;
                    case "DateTime": Time = node.InnerText; break;
                    case "numberControls": NumberControls = XmlUtils.IntFromString(node.InnerText); break;
                    case "sigmaPos": SigmaPos = XmlUtils.Vec3DFromXml(node); break;
                    case "sigmaAng": SigmaAng = XmlUtils.Vec3DFromXml(node); break;
                    case "LimitPosition": LimitPosition = (float)XmlUtils.DoubleFromString(node.InnerText); break;
                    case "LimitHeight": LimitHeight = (float)XmlUtils.DoubleFromString(node.InnerText); break;
                    case "LimitAngle": LimitAngle = (float)XmlUtils.DoubleFromString(node.InnerText); break;
                    // Any other child whose name starts with Target is read as a control point and
                    // appended to RegInfoList in document order, so the numeric suffix itself is
                    // never parsed.
                    default:
                        //Target+i
                        if (node.Name.StartsWith("Target"))
                        {
                            RegInfo regInfo = RegInfoFromXml(node);
                            RegInfoList.Add(regInfo);
                        }
                        break;
                }
            }
        }
    }
    #endregion

    #region Images

    /// <summary>
    /// ImageJob stores an image and its optional camera model.
    /// </summary>
    class CyImportImageJob : CyImportJob, ICyImportImageJob
    {
        /// <summary>
        /// The job type is fixed to Image, and CameraModel stays unset until FromXml or a caller
        /// assigns it.
        /// </summary>
        public CyImportImageJob(string fileName)
            : base(fileName, CyJobType.Image)
        {
        }

        #region ICyImportImageJob Members
        /// <summary>
        /// Optional camera model; null means the image is written and read with no camera fields.
        /// </summary>
        public SelviZa.TruViewPublish.API.Interface.ICyImpPerspectiveCameraModel CameraModel { get; set; }


        #endregion

        //Create in xml document and parent Node (assuming it has the additional childs).
        //<CyJobType>
        //  "Name" fullfilenName or foldername;
        //  cameraModel
        //  children
        //</CyJobType>
        public override XmlElement ToXml(XmlElement parentNode)
        {
            // The base writes the job element first, and the camera fields are added to that same
            // element, not to a child of it.
            XmlDocument xmlDoc = parentNode.OwnerDocument;
            XmlElement objNode = base.ToXml(parentNode);
            // With no camera model or no element from the base, the element is returned as the
            // base produced it.
            if (CameraModel == null || objNode == null) return objNode;
            XmlUtils.CameraModelToXml(xmlDoc, objNode, this.CameraModel);
            return objNode;
        }
        //Reads the cameraModel assuming it may be available.
        public override void FromXml(XmlNode root)
        {
            // After the base fields are read, CameraModel is cleared so that a document without
            // camera fields leaves the job with no model.
            base.FromXml(root);
            CameraModel = null;
            foreach (XmlNode camNode in root.ChildNodes)
            {
                // A FocalLength child is taken as the sign that camera fields were written, since
                // CameraModelToXml always writes it first, so one match creates the model and ends
                // the search.
                if (camNode.Name == "FocalLength")
                {
                    CameraModel = new SelviZa.TruViewPublish.API.CoClass.CyImpPerspectiveCameraModel();
                    break;
                }
            }
            if (CameraModel == null) return;
            // The same job element is scanned again, and only the camera tag names are applied to
            // the new model.
            XmlUtils.CameraModelFromXml(root, CameraModel);
        }

        #region ICyImportSelectableObject Members

        public override SelectableObjectType ObjectType()
        {
            return SelectableObjectType.Image;
        }

        #endregion
    }
    #endregion

    #region AutoTargets

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class AutoTargetInfo
    {
        /// <summary>
        /// Target position and fit data; row and column indexes are shorts and the two resolutions
        /// are ints, which shapes how they are written below.
        /// </summary>
        public double X;
        public double Y;
        public double Z;
        public short CenterRowIndex;
        public short CenterColumnIndex;
        public double FitQuality;
        public int ScanHorizontalResolution;
        public int ScanVerticalResolution;
    }

    class CyImportAutoTargetJob : CyImportJob, ICyImportAutoTargetJob
    {
        public CyImportAutoTargetJob(string fileName)
            : base(fileName, CyJobType.AutoTarget)
        {
            InfoOfAutoTarget = new AutoTargetInfo();
        }

        /// <summary>
        /// Appends X, Y, Z, the two center indexes, the two resolutions and then FitQuality, each
        /// as a direct child of the job element from the base.
        /// </summary>
        public override XmlElement ToXml(XmlElement parentNode)
        {
            XmlDocument xmlDoc = parentNode.OwnerDocument;
            XmlElement objNode = base.ToXml(parentNode);
            if (InfoOfAutoTarget == null || objNode == null) return objNode;
            // Three lists are needed because XmlUtils.CreateNode has one overload per value type;
            // all of them write through the double formatter.
            IList<KeyValuePair<string, double>> list = new List<KeyValuePair<string, double>>();
            list.Add(new KeyValuePair<string, double>("X", InfoOfAutoTarget.X));
            list.Add(new KeyValuePair<string, double>("Y", InfoOfAutoTarget.Y));
            list.Add(new KeyValuePair<string, double>("Z", InfoOfAutoTarget.Z));
            XmlUtils.CreateNode(xmlDoc, objNode, list);
            IList<KeyValuePair<string, short>> list2 = new List<KeyValuePair<string, short>>();
            list2.Add(new KeyValuePair<string, short>("CenterRowIndex", InfoOfAutoTarget.CenterRowIndex));
            list2.Add(new KeyValuePair<string, short>("CenterColumnIndex", InfoOfAutoTarget.CenterColumnIndex));
            XmlUtils.CreateNode(xmlDoc, objNode, list2);
            IList<KeyValuePair<string, int>> list3 = new List<KeyValuePair<string, int>>();
            list3.Add(new KeyValuePair<string, int>("ScanHorizontalResolution", InfoOfAutoTarget.ScanHorizontalResolution));
            list3.Add(new KeyValuePair<string, int>("ScanVerticalResolution", InfoOfAutoTarget.ScanVerticalResolution));
            XmlUtils.CreateNode(xmlDoc, objNode, list3);
            // FitQuality is appended on its own after the lists, so it is the last auto target
            // field in the element.
            XmlElement childNode = XmlUtils.CreateNode(xmlDoc, "FitQuality", InfoOfAutoTarget.FitQuality);
            objNode.AppendChild(childNode);
            return objNode;
        }
        //Reads the auto target information.
        public override void FromXml(XmlNode root)
        {
            base.FromXml(root);
            // A fresh AutoTargetInfo replaces the old one, so fields missing from the XML read as
            // zero rather than earlier values.
            InfoOfAutoTarget = new AutoTargetInfo();
            foreach (XmlNode node in root.ChildNodes)
            {
                // A failure on one field is swallowed, leaving that field at zero while the rest
                // still load.
                try
                {
                    switch (node.Name)
                    {
                        case "X": InfoOfAutoTarget.X = XmlUtils.DoubleFromString(node.InnerText); break;
                        case "Y": InfoOfAutoTarget.Y = XmlUtils.DoubleFromString(node.InnerText); break;
                        case "Z": InfoOfAutoTarget.Z = XmlUtils.DoubleFromString(node.InnerText); break;
                        // The indexes are parsed as int and then cast to short, matching how they
                        // were widened when written.
                        case "CenterRowIndex": InfoOfAutoTarget.CenterRowIndex = (short)XmlUtils.IntFromString(node.InnerText); break;
                        case "CenterColumnIndex": InfoOfAutoTarget.CenterColumnIndex = (short)XmlUtils.IntFromString(node.InnerText); break;
                        case "FitQuality": InfoOfAutoTarget.FitQuality = XmlUtils.DoubleFromString(node.InnerText); break;
                        case "ScanHorizontalResolution": InfoOfAutoTarget.ScanHorizontalResolution = XmlUtils.IntFromString(node.InnerText); break;
                        case "ScanVerticalResolution": InfoOfAutoTarget.ScanVerticalResolution = XmlUtils.IntFromString(node.InnerText); break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #region ICyImportSelectableObject Members

        public override SelectableObjectType ObjectType()
        {
            return SelectableObjectType.AutoTarget;
        }

        #endregion

        #region ICyImportAutoTargetJob Members

        public AutoTargetInfo InfoOfAutoTarget { get; set; }
        /// <summary>
        /// Writes a fixed header followed by 41 times 41 thumbnail samples to intensityName,
        /// replacing any file already there.
        /// </summary>
        public void WriteIntensityFile(string intensityName, short[] thumbnail)
        {
            // The header values are fixed and written field by field below in this order; the
            // width and height of 41 match the sample count in the loop.
            TARGETFILEHEADER fileHeader = new TARGETFILEHEADER()
                {
                    tfType = 21575,
                    tfSize = 3394,
                    tgWidth = 41,
                    tgHeight = 41,
                    bfReserved1 = 0,
                    bfReserved2 = 0,
                    bfReserved3 = 0,
                    bfReserved4 = 0,
                    bfReserved5 = 0,
                };
            // FileMode.Create truncates an existing file, and the using block closes the stream
            // even if a write throws.
            using (BinaryWriter binWriter = new BinaryWriter(System.IO.File.Open(intensityName, FileMode.Create)))
            {
                binWriter.Write(fileHeader.tfType);
                binWriter.Write(fileHeader.tfSize);
                binWriter.Write(fileHeader.tgWidth);
                binWriter.Write(fileHeader.tgHeight);
                binWriter.Write(fileHeader.bfReserved1);
                binWriter.Write(fileHeader.bfReserved2);
                binWriter.Write(fileHeader.bfReserved3);
                binWriter.Write(fileHeader.bfReserved4);
                binWriter.Write(fileHeader.bfReserved5);
                // Exactly 1681 shorts are written in array order, so thumbnail must hold at least
                // 1681 values; a shorter array throws partway through, after the file has been
                // created.
                for (int row = 0; row < 41 * 41; row++)
                {
                    binWriter.Write(thumbnail[row]);
                }
                binWriter.Close();
            }
        }

        #endregion
    }
    #endregion
}
