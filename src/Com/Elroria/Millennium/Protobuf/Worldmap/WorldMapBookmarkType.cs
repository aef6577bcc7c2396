namespace Com.Elroria.Millennium.Protobuf.Worldmap
{
	/// <summary>
	/// Kind of a world-map bookmark. The code names no value; it travels as a varint and is cast
	/// to and from it.
	/// </summary>
	public enum WorldMapBookmarkType
	{
	}
}
