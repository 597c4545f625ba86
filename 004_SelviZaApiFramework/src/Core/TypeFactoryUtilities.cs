/*
 * Parses type name strings of the form "assembly:namespace.Class" and template names of the form
 * "Template< Param >", and finds the assembly for a short assembly name. On first use the static
 * constructor loads short-to-strong assembly name mappings from the application's configuration.
 * GetAssemblyFromShortName returns the framework's own assembly directly for its own short name,
 * and otherwise maps the name through those entries before calling Assembly.Load. NormalizeName
 * produces the spaced template form used by the framework's type name strings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    internal static class TypeFactoryUtilities
    {
        /// <summary>
        /// Simple name of the framework assembly, compared with requested names so that this
        /// assembly is returned without going through Assembly.Load.
        /// </summary>
        private static readonly string mApiFrameworkAssembly = new AssemblyName(typeof(TypeFactoryUtilities).Assembly.FullName).Name;
        /// <summary>
        /// Filled only in the static constructor; Add throws if the configuration lists the same
        /// assembly name twice, which fails the type initializer. Keys compare with case.
        /// </summary>
        private static Dictionary<string, string> mAssemblyMappings = new Dictionary<string, string>(10);

        #region Construction
        static TypeFactoryUtilities()
        {
            // Get the current configuration file.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // If the section is absent, no mappings are added and names reach Assembly.Load
            // unchanged.
            AssemblyMappingsConfigurationSection section = (AssemblyMappingsConfigurationSection)config.GetSection("SelviZa.ApiFramework/assemblyMappings");

            // Read the assembly mappings.
            if (section != null)
            {
                foreach (IAssemblyMapping mapping in section)
                {
                    mAssemblyMappings.Add(mapping.AssemblyName, mapping.StrongName);
                }
            }
        }
        #endregion

        #region Private
        private static string GetStrongAssemblyName(string name)
        {
            string assemblyName = name;

            string value = name.ToLower();

            // A name that already carries a public key token is used as is; the check runs on a
            // lowercased copy, but the lookup uses the original case.
            if (!value.Contains("publickeytoken="))
            {
                if (mAssemblyMappings.TryGetValue(name, out string longname))
                {
                    assemblyName = longname;
                }
            }

            return assemblyName;
        }
        #endregion

        /// <summary>
        /// Removes all spaces, then puts exactly one space inside each angle bracket, so
        /// "List&lt;Foo&gt;" and "List &lt; Foo &gt;" both become "List&lt; Foo &gt;".
        /// </summary>
        public static string NormalizeName(string name)
        {
            StringBuilder builder = new StringBuilder(name);
            builder.Replace(" ", "");
            builder.Replace("<", "< ");
            builder.Replace(">", " >");
            return builder.ToString();
        }

        public static string GetTemplateName(string typeName)
        {
            // index > 0 requires some name before '<'; a string starting with '<' or lacking one
            // yields null.
            int index = typeName.IndexOf('<');
            if (index > 0)
            {
                return typeName.Substring(0, index).Trim();
            }

            return null;
        }

        public static string GetParameterName(string typeName)
        {
            string parameterName = null;
            int index = typeName.IndexOf('<');
            if (index > 0)
            {
                // Takes the text between the first '<' and the last '>', so nested parameters keep
                // their brackets: "A< B< C > >" gives "B< C >".
                int index1 = typeName.LastIndexOf('>');
                if (index1 > 0)
                {
                    parameterName = typeName.Substring(index + 1, index1 - index - 1).Trim();
                }
            }

            return parameterName;
        }

        public class TypeNames
        {
            string mAssemblyName;
            string mClassName;

            public TypeNames(string assemblyName, string className)
            {
                mAssemblyName = assemblyName;
                mClassName = className;
            }

            public string AssemblyName
            {
                get { return mAssemblyName; }
            }

            public string ClassName
            {
                get { return mClassName; }
            }
        }

        public static TypeNames GetTypeNames(string typeName)
        {
            // The colon must be present and leave at least one character after it, so "Asm:" and
            // "Asm" both throw.
            int index = typeName.IndexOf(':');
            if (index < 0 || index > typeName.Length - 2)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.NotTypeName, typeName);
            }

            string assemblyName = typeName.Substring(0, index);
            string className = typeName.Substring(index + 1);
            // Leading segments that start lowercase are stripped one at a time as namespace parts;
            // "com.SelviZa.Core.Item" stops at the uppercase segment and gives
            // "SelviZa.Core.Item".
            while (Char.IsLower(className, 0))
            {
                // remove namespace
                index = className.IndexOf('.');
                // A lowercase segment with no dot after it, or one ending the string, leaves no
                // class name and gets the same exception.
                if (index < 0 || index > className.Length - 2)
                {
                    className = null;
                    break;
                }
                className = className.Substring(index + 1);
            }

            if (className == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.NotTypeName, typeName);
            }

            return new TypeNames(assemblyName, className);
        }

        public static Assembly GetAssemblyFromShortName(string shortName)
        {
            Assembly assembly = null;
            // An empty name returns null without trying to load anything.
            if (shortName.Length > 0)
            {
                if (shortName.Equals(mApiFrameworkAssembly))
                {
                    assembly = typeof(TypeFactoryUtilities).Assembly;
                }
                else
                {
                    // Try to load the assembly
                    try
                    {
                        string assemblyName = GetStrongAssemblyName(shortName);
                        // FileNotFoundException and FileLoadException derive from IOException, so
                        // a missing or unloadable assembly yields null; other exceptions
                        // propagate.
                        assembly = Assembly.Load(assemblyName);
                    }
                    catch (IOException)
                    {
                        // not considered an error
                    }
                }
            }
            return assembly;
        }
    }
}
