/*
 * Pairs a resource id with the StringTable assembly and its SampleCode.StringTable resource base
 * name.
 */
namespace PceSampleApp.SampleCode
{
    using SelviZa.Exceptions;

    public static class ResourceUtility
    {
        internal static ResourceInfoTuple ResourceInfoTuple(string resourceId)
        {
            return new ResourceInfoTuple(typeof(StringTable).Assembly, "SampleCode.StringTable", resourceId);
        }
    }
}
