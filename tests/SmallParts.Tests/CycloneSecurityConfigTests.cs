using System;
using System.IO;
using System.Reflection;
using CycloneSecurity;
using Xunit;

namespace SmallParts.Tests
{
    public class CycloneSecurityConfigTests
    {
        // The step of SetConfigs's job after the service stop: its own ModifyFile on each config file.
        private static bool ModifyFile(string fileName, string insertValue)
        {
            MethodInfo modifyFile = typeof(SetConfigs).GetMethod("ModifyFile", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)modifyFile.Invoke(null, new object[] { fileName, insertValue });
        }

        [Fact]
        public void ModifyFileSetsSecureOnTheCycloneLineKeepsABackupAndRefusesALineWithoutSecure()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CycloneSecurityTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string[] original =
                {
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>",
                    "<configuration>",
                    "  <cyclone port=\"5005\" secure=\"false\" timeout=\"30\" />",
                    "  <channel ref=\"tcp\" secure=\"false\" />",
                    "</configuration>",
                };
                string config = Path.Combine(folder, "Cyclone.exe.config");
                File.WriteAllLines(config, original);
                string originalText = File.ReadAllText(config);

                Assert.True(ModifyFile(config, "true"));
                string[] expected = (string[])original.Clone();
                expected[2] = "  <cyclone port=\"5005\" secure=\"true\" timeout=\"30\" />";
                Assert.Equal(expected, File.ReadAllLines(config));
                Assert.Equal(originalText, File.ReadAllText(config + ".backup"));
                Assert.False(File.Exists(config + ".temp"));

                string noSecure = Path.Combine(folder, "CyConverter.exe.config");
                string[] noSecureLines = { "<configuration>", "  <cyclone port=\"5005\" />", "</configuration>" };
                File.WriteAllLines(noSecure, noSecureLines);

                Assert.False(ModifyFile(noSecure, "true"));
                Assert.Equal(noSecureLines, File.ReadAllLines(noSecure));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
