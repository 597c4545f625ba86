using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

[assembly: AssemblyCompany("SelviZa AG")]
[assembly: AssemblyTrademark("SelviZa AG")]
[assembly: NeutralResourcesLanguage("en-US")]
[assembly: CLSCompliant(true)]
[assembly: AssemblyProduct("SelviZa GeoCOM")]
