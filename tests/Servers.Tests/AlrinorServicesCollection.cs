using Xunit;

namespace Servers.Tests
{
    /// <summary>
    /// The tests that initialize, terminate or set AlrinorServices' process-wide state run one at a
    /// time.
    /// </summary>
    [CollectionDefinition(Name)]
    public class AlrinorServicesCollection
    {
        public const string Name = "AlrinorServices";
    }
}
