namespace NationalInstruments.Internal
{
/// <summary>
/// Version information about the containing assembly.
/// </summary>
/// <remarks>This type is intended for internal use only. It is subject to change at any time.</remarks>
internal class NIAssemblyInfo
{
/// <summary>
/// Gets a string representation of the public version number of the containing assembly, which this type is part of.
/// </summary>
public const string Version = "9.0.0.0";
/// <summary>
/// Gets a string representation of the readable file version of the containing assembly, which this type is part of.
/// </summary>
public const string ReadableFileVersion = "9.10.0f685";
/// <summary>
/// Gets a string representation of the programmatic file version number, which is embedded in the Win32 File Version resource, of the containing assembly. The programmatic file version is built from the readable file version (which may also contain letters), but contains only numbers and dots, such as 15.0.0.123.
/// </summary>
public const string FileVersion = "9.10.0.49837";
/// <summary>
/// Gets a string representation of the version of the containing assembly as an informational version expressed in the Win32 Product Version resource.
/// </summary>
public const string ProductVersion = "2023 Q4";
/// <summary>
/// Gets the year in which the containing assembly was built.
/// </summary>
public const int FileBuildYear = 2023;
}
}
