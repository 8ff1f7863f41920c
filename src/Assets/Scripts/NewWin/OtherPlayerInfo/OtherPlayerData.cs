/// <summary>
/// Static query settings read by the proxy's requests and reset when the window closes.
/// </summary>
public class OtherPlayerData
{
	public static long currentWantLookRoleID = 0;

	public static int lookType = 2;

	public static int op_Type = 0;
}
