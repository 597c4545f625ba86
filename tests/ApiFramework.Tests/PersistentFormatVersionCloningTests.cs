using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using Xunit;

namespace ApiFramework.Tests
{
    public class PersistentFormatVersionCloningTests
    {
        [Fact]
        public void VersionWithoutStoredTypeClonesIntoAnIndependentCopy()
        {
            var version = new NVPersistentFormatVersion
            {
                VersionId = "1.0.0.0",
                Extensions = (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>)))
            };
            version.Extensions.Add("scod");

            // StoredType was never set, so Clone has to cope with it being null.
            var clone = (NVPersistentFormatVersion)version.Clone();
            // The clone gets its own Extensions list; adding here must leave the original
            // untouched.
            clone.Extensions.Add("sdb");

            Assert.Equal((Identifier)"1.0.0.0", clone.VersionId);
            Assert.Null(clone.StoredType);
            Assert.Equal(new Identifier[] { "scod" }, version.Extensions);
            Assert.Equal(new Identifier[] { "scod", "sdb" }, clone.Extensions);
        }
    }
}
