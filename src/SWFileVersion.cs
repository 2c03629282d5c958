/// <summary>
/// Constants are compiled into every caller, so changing these values needs the referencing
/// assemblies rebuilt too.
/// </summary>
internal class SWFileVersion
{
	public const string Company = "Example Software";
	public const string Copyright = "Copyright © 2004-2019, DrariVia Corporation.  All rights reserved.";
	public const string Trademark = "DrariVia is a trademark of DrariVia Corporation";
	/// <summary>
	/// Version and Fileversion hold the same value here and are kept as separate fields.
	/// </summary>
	public const string Version = "2020.0.0.5002";
	public const string Fileversion = "2020.0.0.5002";

	// Add a private constructor that will fail compilation if
	// anything tries to create an instance of this class.
	private SWFileVersion()
	{
	}
}
