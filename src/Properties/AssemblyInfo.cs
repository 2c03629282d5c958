using System.Reflection;

[assembly: AssemblyCompany(SWFileVersion.Company)]
[assembly: AssemblyCopyright(SWFileVersion.Copyright)]
[assembly: AssemblyTrademark(SWFileVersion.Trademark)]
[assembly: AssemblyVersion(SWFileVersion.Version)]
[assembly: AssemblyFileVersion(SWFileVersion.Fileversion)]
