/*
 * Bit flags for JSON encoding that combine by bitwise OR, so PrettyPrint | NoTypeHints is 3.
 */
namespace TinyJSON
{
	using System;

	#region Code

#pragma warning disable

	[Flags]
	public enum EncodeOptions
	{
		None = 0,
		PrettyPrint = 1 << 0,	// Outputs a prettyprinted json.
		NoTypeHints = 1 << 1
	}

#pragma warning restore
	#endregion
}
