/*
 * Marks which editing panel is open; None is zero, the enum's default value.
 */
using System;

namespace TerrainPainter.Enums
{
	[Serializable]
	public enum EditWindow
	{
		None = 0,
		Add,
		Edit,
		Remove
	}
}
