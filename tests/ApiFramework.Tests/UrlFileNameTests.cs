using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;
using Xunit;

namespace ApiFramework.Tests
{
    public class UrlFileNameTests
    {
        [Fact]
        public void FilePathAndItsUrlConvertBothWays()
        {
            // The space and the percent sign test escaping: a space becomes %20 and % becomes %25.
            string path = Path.Combine(Path.GetTempPath(), "scans", "cloud one%.scod");

            string url = UrlFileName.FileNameToAbsoluteUrl(path);
            var location = new Identifier(url);

            Assert.Equal("file://" + path.Replace('\\', '/').Insert(0, path.StartsWith("/") ? "" : "/"), url);
            Assert.Contains("cloud%20one%25.scod", location.EscapedForm);
            // Both conversions undo the escaping and give back the exact path.
            Assert.Equal(path, UrlFileName.UrlToAbsoluteFileName(location.EscapedForm));
            Assert.Equal(path, UrlFileName.FileUrlToAbsoluteFileName(location.EscapedForm));
        }

        [Fact]
        public void RelativeNameBecomesAbsoluteAndAUrlStaysAsItIs()
        {
            Assert.Equal(UrlFileName.FileNameToAbsoluteUrl(Path.GetFullPath("a.scod")), UrlFileName.FileNameToAbsoluteUrl("a.scod"));
            // A string that already has a scheme comes back unchanged.
            Assert.Equal("mem:///a.scod", UrlFileName.FileNameToAbsoluteUrl("mem:///a.scod"));
        }

        [Fact]
        public void OnlyUrlsWithoutAnotherHostAreLocal()
        {
            Assert.True(UrlFileName.IsLocalFileUrl("file:///a.scod"));
            // localhost counts as local just like an empty host. Any other host name does not.
            Assert.True(UrlFileName.IsLocalFileUrl("file://localhost/a.scod"));
            Assert.False(UrlFileName.IsLocalFileUrl("file://server/a.scod"));
            Assert.True(UrlFileName.IsLocalMemUrl("mem:///a.scod"));
            Assert.True(UrlFileName.IsLocalFile("C:\\data\\a.scod"));
            Assert.False(UrlFileName.IsLocalFile("tcp://host:1234/a.pcg"));
            // An empty host is replaced by this machine's name.
            Assert.Equal("file://" + Environment.MachineName + "/a.b", UrlFileName.LocalUrlToUrlWithHost("file:///a.b"));
        }

        [Fact]
        public void IdentifierKeepsEscapesItIsGivenAndEscapesWhatNeedsIt()
        {
            Assert.Equal("a b", new Identifier("a%20b").Id);
            // With false, the string is taken as unescaped, so its % is escaped again and becomes
            // %2520.
            Assert.Equal("a%2520b", new Identifier("a%20b", false).EscapedForm);
            Assert.Equal("a%20b%25", new Identifier("a b%").EscapedForm);
            // Escapes are read as UTF-8 bytes, so the two bytes here make one character.
            Assert.Equal("\u00e9", new Identifier("%C3%A9").Id);
        }
    }
}
