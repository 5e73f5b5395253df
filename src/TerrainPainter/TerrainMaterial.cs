/*
 * Lists the height and splat painting tools and the undo scopes; both tool enums set None to -1,
 * so their first real tool is zero.
 */
namespace TerrainPainter
{
	[System.Serializable]
	public enum HeightTool
	{
		None = -1,
		Sculpt,
		Flatten,
		Pull,
		Erosion,
		Smooth,
		Clone,
		Path
	}

	[System.Serializable]
	public enum SplatTool
	{
		None = -1,
		OneTexture,
		HeightBased,
		AngleBased,
		Sharpen,
		Blur,
	}

	public enum UndoType
	{
		All,
		Splatmap,
		DetailMap,
		HeightMap
	}
}
