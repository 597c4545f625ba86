/*
 * Sets the common contract for objects that can be selected and shown: a name, a tooltip,
 * information text, saving to and loading from a project XML document, and a kind taken from the
 * enum below.
 */
using System.Reflection;
using System.Xml;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICySelectableObject
    {
        string Name { get; }
        string ToolTip { get; }
        XmlElement SaveProjectToXml(XmlDocument xmlDoc);
        void ProjectFromXml(XmlNode root);
        string Information();
        SelectableObjectType ObjectType();
    }

    /// <summary>
    /// Members are numbered from zero in order, so inserting one shifts the numbers of all later
    /// members wherever they are stored as integers.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum SelectableObjectType
    {
        Scan,
        Project,
        CbcFile,
        Station,
        Scanworld,
        Target,
        Image,
        AutoTarget
    }


}
