// Stands in for the third-party command-line parser CLAParser that ImportConverter uses (not
// served by any registry). Only the members ImportConverter calls: declared parameters with a
// prefix, values given as "/name value", "/name:value" or "/name=value", switches without a value.
using System;
using System.Collections.Generic;

namespace CLAParser
{
    public class CLAParser
    {
        public enum ParamAllowType
        {
            Optional,
            Mandatory
        }

        public enum ValueType
        {
            String,
            Bool,
            Int
        }

        private class ParameterInfo
        {
            public ParamAllowType AllowType;
            public ValueType ValueType;
        }

        private readonly string _ApplicationName;
        private readonly Dictionary<string, ParameterInfo> _Parameters =
            new Dictionary<string, ParameterInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _Values =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CLAParser(string applicationName)
        {
            _ApplicationName = applicationName;
            ParameterPrefix = "/";
        }

        public string ParameterPrefix { get; set; }

        /// <summary>
        /// When false, a parameter that was not declared makes Parse throw.
        /// </summary>
        public bool AllowAdditionalParameters { get; set; }

        public void Parameter(ParamAllowType allowType, string name, ValueType valueType, string description)
        {
            _Parameters[name] = new ParameterInfo { AllowType = allowType, ValueType = valueType };
        }

        /// <summary>
        /// The value of a parameter given on the command line, or null if it was not given. A
        /// switch given without a value reads "true".
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return _Values.TryGetValue(name, out value) ? value : null;
            }
        }

        /// <summary>
        /// Parses the arguments the process was started with.
        /// </summary>
        public void Parse()
        {
            string[] commandLine = Environment.GetCommandLineArgs();
            var args = new string[Math.Max(0, commandLine.Length - 1)];
            Array.Copy(commandLine, 1, args, 0, args.Length);
            Parse(args);
        }

        private bool IsDeclaredParameter(string arg)
        {
            if (!arg.StartsWith(ParameterPrefix, StringComparison.Ordinal))
            {
                return false;
            }
            string name = arg.Substring(ParameterPrefix.Length);
            int separator = name.IndexOfAny(new[] { ':', '=' });
            return _Parameters.ContainsKey(separator >= 0 ? name.Substring(0, separator) : name);
        }

        private void Parse(string[] args)
        {
            _Values.Clear();
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (!arg.StartsWith(ParameterPrefix, StringComparison.Ordinal) || arg.Length == ParameterPrefix.Length)
                {
                    if (!AllowAdditionalParameters)
                    {
                        throw new ArgumentException(_ApplicationName + ": unexpected argument " + arg);
                    }
                    continue;
                }

                string name = arg.Substring(ParameterPrefix.Length);
                string value = null;
                int separator = name.IndexOfAny(new[] { ':', '=' });
                if (separator >= 0)
                {
                    value = name.Substring(separator + 1);
                    name = name.Substring(0, separator);
                }

                ParameterInfo info;
                if (!_Parameters.TryGetValue(name, out info))
                {
                    if (!AllowAdditionalParameters)
                    {
                        throw new ArgumentException(_ApplicationName + ": unknown parameter " + arg);
                    }
                }
                else if (value == null && info.ValueType != ValueType.Bool)
                {
                    // "/name value": the value is the next argument unless that is a declared
                    // parameter (so "/input /tmp/p.xml" works); left without a value it reads as empty.
                    value = "";
                    if (i + 1 < args.Length && !IsDeclaredParameter(args[i + 1]))
                    {
                        value = args[++i];
                    }
                }

                _Values[name] = value ?? "true";
            }

            foreach (KeyValuePair<string, ParameterInfo> parameter in _Parameters)
            {
                if (parameter.Value.AllowType == ParamAllowType.Mandatory && !_Values.ContainsKey(parameter.Key))
                {
                    throw new ArgumentException(_ApplicationName + ": parameter " + ParameterPrefix + parameter.Key + " is missing");
                }
            }
        }
    }
}
