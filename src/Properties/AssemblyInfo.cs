using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("efinanceira")]
[assembly: AssemblyDescription("e-Financeira")]
[assembly: AssemblyProduct("efinanceira")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.0.31.0")]
[assembly: AssemblyFileVersion("3.00.031")]
