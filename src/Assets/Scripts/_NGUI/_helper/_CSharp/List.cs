using AssemblyCSharp;

// 单列列表: 每行一个单元的 TileList
public class List : TileList
{
}
