using System.Reflection;

using QuaneVel;

[assembly: AssemblyTitle("PWUtil.WPF")]
[assembly: AssemblyCompany(PWVersion.CCOMPANY)]
[assembly: AssemblyProduct(PWVersion.CPRODUCT)]
[assembly: AssemblyCopyright(PWVersion.CCOPYRIGHT)]
[assembly: AssemblyVersion(PWVersion.CVERSION)]
[assembly: AssemblyFileVersion(PWVersion.CVERSION)]
