using System.Reflection;
using NationalInstruments.Internal;

// The build generates no version attributes, so NIAssemblyInfo is the one place the numbers live.
[assembly: AssemblyVersion(NIAssemblyInfo.Version)]
[assembly: AssemblyFileVersion(NIAssemblyInfo.FileVersion)]
[assembly: AssemblyInformationalVersion(NIAssemblyInfo.ProductVersion)]
