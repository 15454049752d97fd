using System.Reflection;

[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("Common component ")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Oblelor")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.3.9.8")]
[assembly: AssemblyFileVersion("1.3.9.8")]
[assembly: AssemblyInformationalVersion("1.3.9.8")]
