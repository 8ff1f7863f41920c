/*
 * Reads a map grid from bytes, zlib-decompressing them first when zip is set: four big-endian ints
 * for cell width, cell height, rows and columns, then one byte per cell, row by row, into
 * gridData.
 */
using System.IO;

/// <summary>
/// 地图格子数据(.mpt):格子宽高、行数、列数(大端 int),然后每格一个字节的值(可走、遮挡等)
/// </summary>
public class MapData
{
	public int mapId;
	public int cellWidth = 32;
	public int cellHeight = 32;
	public int[][] gridData = new int[0][];

	public void read(byte[] bytes, bool zip)
	{
		Stream stream = new MemoryStream(bytes);
		if (zip)
			stream = new Ionic.Zlib.ZlibStream(stream, Ionic.Zlib.CompressionMode.Decompress);
		BinaryReader reader = new BinaryReader(stream);
		cellWidth = readInt(reader);
		cellHeight = readInt(reader);
		int rows = readInt(reader);
		int cols = readInt(reader);
		gridData = new int[rows][];
		for (int y = 0; y < rows; y++)
		{
			gridData[y] = new int[cols];
			for (int x = 0; x < cols; x++)
				gridData[y][x] = reader.ReadByte();
		}
	}

	private static int readInt(BinaryReader reader)
	{
		byte[] b = reader.ReadBytes(4);
		// Big-endian: the bytes 00 00 00 20 give 32, whereas BinaryReader.ReadInt32 would read
		// them little-endian.
		return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
	}
}
