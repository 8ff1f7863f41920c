/// <summary>
/// Shared static car id, set from proxy replies and reset to zero on dispose.
/// </summary>
internal class FECarData
{
	public static long FECar = 0;
}
