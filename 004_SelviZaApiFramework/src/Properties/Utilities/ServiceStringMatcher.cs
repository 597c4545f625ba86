/*
 * Tests whether service descriptions accept a location, a data type or a container implementation.
 * Location checks pass escaped identifier strings to LocationServices. Component checks stop at
 * the first format version whose location templates match and, for writes, whose stored type is
 * satisfied. Container checks compile a regex from a name pattern that may end in one '*' and from
 * a dotted version pattern.
 */
namespace SelviZa.ApiFramework.Properties.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using SelviZa.ApiFramework.Core;
	using SelviZa.ApiFramework.DataManagement;
	using SelviZa.ApiFramework.Properties.MutableTypes;
	using SelviZa.ApiFramework.Services;
	using SelviZa.PrivateUtilities;

 	public static class ServiceStringMatcher
  {
    /// <summary>
    /// Accepts an optional prefix of letters, digits, the listed characters, percent escapes and
    /// '/', then at most one '*' at the very end; a '*' anywhere else makes the match fail.
    /// </summary>
    private const string _ContainerParser = @"^(?<prefix>(?:(?:[a-zA-Z0-9\-_~.!$&'()+,;=:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))|/)+)?\*?$";
    private const string _VersionParser = @"^(?<major>\*|[0-9]+)(\.(?<minor>\*|[0-9]+)(\.(?<patch>\*|[0-9]+)(\.(?<build>\*|[0-9]+))?)?)?$";

    // Regexes are stored here for reasons of performance
    private static readonly Regex _ContainerRegex = new Regex(_ContainerParser, RegexOptions.ExplicitCapture | RegexOptions.Compiled);
    private static readonly Regex _VersionRegex = new Regex(_VersionParser, RegexOptions.ExplicitCapture | RegexOptions.Compiled);

    /// <summary>
    /// Compares escaped forms, with the extensions turned into a string list, and leaves the
    /// matching rule itself to LocationServices.
    /// </summary>
    public static bool IsLocationMatch(Identifier location, Identifier pattern, ICollection<Identifier> extensions)
    {
      return LocationServices.IsLocationMatch(
        location.EscapedForm,
        pattern.EscapedForm,
        IdentifiersToStrings.StringListFrom(extensions));
    }

    /// <summary>
    /// An empty template collection gives false; otherwise the result is true at the first template
    /// that matches.
    /// </summary>
    public static bool IsLocationMatch(Identifier locationUrl, ICollection<Identifier> locationTemplates, ICollection<Identifier> extensions)
    {
      foreach (Identifier locationTemplate in locationTemplates)
      {
        if (IsLocationMatch(locationUrl, locationTemplate, extensions))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Only primitive named-values sources can match; every required field must appear among the
    /// source fields, so an empty RequiredFields list matches any such source and extra source
    /// fields are ignored.
    /// </summary>
    public static bool IsTypeMatch(NVStoredType storedType, TypeInfo sourceType)
    {
      if (sourceType.IsPrimitiveNamedValues)
      {
        IList<FieldDescription> sourceFields = sourceType.Fields;
        IList<FieldDescription> pattern = storedType.RequiredFields;
        for (int i = 0; i < pattern.Count; i++)
        {
          if (!sourceFields.Contains(pattern[i]))
          {
            return false;
          }
        }
        return true;
      }
      return false;
    }

    public static bool IsComponentReadMatch(Identifier locationUrl, NVDataManagementServiceDescription description)
    {
      return IsComponentMatch(locationUrl, description.ReadableFormats, null);
    }

    public static bool IsComponentWriteMatch(Identifier locationUrl, NVDataManagementServiceDescription description, TypeInfo sourceType)
    {
      return IsComponentMatch(locationUrl, description.WritableFormats, sourceType);
    }

    /// <summary>
    /// A null sourceType, as passed by the read check, makes a location match enough; otherwise the
    /// version's stored type must also match, and a failing version does not stop the search.
    /// </summary>
    private static bool IsComponentMatch(Identifier locationUrl, ICollection<NVPersistentFormatType> formats, TypeInfo sourceType)
    {
      foreach (NVPersistentFormatType format in formats)
      {
        foreach (NVPersistentFormatVersion formatVersion in format.SupportedVersions)
        {
          if (IsLocationMatch(locationUrl, formatVersion.LocationTemplates, formatVersion.Extensions))
          {
            if (sourceType == null)
              return true;
            if (IsTypeMatch(formatVersion.StoredType, sourceType))
              return true;
          }
        }
      }
      return false;
    }

    private static Regex ContainerPatternToRegex(Identifier pattern)
    {
      Regex result = null;
      string input = pattern.EscapedForm;
      Match containerMatch = _ContainerRegex.Match(input);
      if (containerMatch.Success)
      {
        Group prefix = containerMatch.Groups["prefix"];
        string regex = "^";
        if (prefix.Success)
        {
          regex += LocationServices.RegexEscape(prefix.Value);
        }
        // Under ExplicitCapture the star is not captured, so its presence is read from the input;
        // the appended class also allows '*' in the matched text.
        if (input.EndsWith("*"))
        {
          regex += @"((?:[a-zA-Z0-9\-_~.!$&'()+,;=*:@]|(?:%[0-9a-fA-F][0-9a-fA-F]))|/)*";
        }
        regex += "$";
        result = new Regex(regex);
      }
      return result;
    }

    private static Regex VersionPatternToRegex(Identifier pattern)
    {
      Regex result = null;
      string input = pattern.EscapedForm;
      Match versionMatch = _VersionRegex.Match(input);
      if (versionMatch.Success)
      {
        Group major = versionMatch.Groups["major"];
        Group minor = versionMatch.Groups["minor"];
        Group patch = versionMatch.Groups["patch"];
        Group build = versionMatch.Groups["build"];

        // A concrete field after a '*' field, as in "*.2", "1.*.3" or "1.2.*.4", gives null, which
        // IsVersionMatch treats as no match.
        if (major.Value.Equals("*") && minor.Success && !minor.Value.Equals("*"))
        {
          return null;
        }

        if (minor.Success && minor.Value.Equals("*") && patch.Success && !patch.Value.Equals("*"))
        {
          return null;
        }

        if (patch.Success && patch.Value.Equals("*") && build.Success && !build.Value.Equals("*"))
        {
          return null;
        }

        string regex = "^";
        if (major.Value.Equals("*"))
        {
          // A '*' major matches one to four numeric fields of any value.
          regex += @"[0-9]+(\.[0-9]+(\.[0-9]+(\.[0-9]+)?)?)?";
        }
        else
        {
          // Fields can only be digits here, so they go in unescaped; a pattern that stops early,
          // such as "1.2", builds ^1\.2$ and so rejects "1.2.0".
          regex += major.Value;
          if (minor.Success)
          {
            if (minor.Value.Equals("*"))
            {
              regex += @"\.[0-9]+(\.[0-9]+(\.[0-9]+)?)?";
            }
            else
            {
              regex = regex + @"\." + minor.Value;
              if (patch.Success)
              {
                if (patch.Value.Equals("*"))
                {
                  regex += @"\.[0-9]+(\.[0-9]+)?";
                }
                else
                {
                  regex = regex + @"\." + patch.Value;
                  if (build.Success)
                  {
                    if (build.Value.Equals("*"))
                    {
                      regex += @"\.[0-9]+";
                    }
                    else
                    {
                      regex = regex + @"\." + build.Value;
                    }
                  }
                }
              }
            }
          }
        }
        regex += "$";
        result = new Regex(regex);
      }
      return result;
    }

    /// <summary>
    /// A pattern the parser rejects yields no regex and therefore false.
    /// </summary>
    public static bool IsContainerTypeMatch(Identifier pattern, Identifier sourceType)
    {
      Regex matcher = ContainerPatternToRegex(pattern);
      return (matcher != null && matcher.IsMatch(sourceType.EscapedForm));
    }

    public static bool IsVersionMatch(Identifier pattern, Identifier sourceVersion)
    {
      Regex matcher = VersionPatternToRegex(pattern);
      return (matcher != null && matcher.IsMatch(sourceVersion.EscapedForm));
    }

    public static bool IsContainerMatch(ICollection<NVImplementationType> supportedImplementations, NVImplementationIdentifier implementationType)
    {
      foreach (NVImplementationType supportedType in supportedImplementations)
      {
        if (IsContainerMatch(supportedType, implementationType))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The name must match first; then any listed version suffices, and an empty version list gives
    /// false.
    /// </summary>
    private static bool IsContainerMatch(NVImplementationType type, NVImplementationIdentifier source)
    {
      if (IsContainerTypeMatch(type.ImplementationTypeName, source.ImplementationTypeName))
      {
        foreach (Identifier version in type.ImplementationVersions)
        {
          if (IsVersionMatch(version, source.ImplementationVersion))
          {
            return true;
          }
        }
      }
      return false;
    }

    public static bool ContainsFileWithNoExtensionWildcard(Identifier pattern)
    {
      return LocationServices.ContainsFileWithNoExtensionWildcard(pattern.EscapedForm);
    }
  }
}
