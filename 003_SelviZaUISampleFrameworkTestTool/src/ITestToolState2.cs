/*
 * Defines three read-write properties: an int, a float and a string.
 */
namespace SelviZa.UISample.Framework.Test.ToolState
{
    public interface ITestToolState2
    {
        int MyInt { get; set; }
        float MyFloat { get; set; }
        string MyString { get; set; }
    }
}
