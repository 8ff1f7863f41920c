/*
 * Declares only one static cell field, shared through the class itself.
 */
using AssemblyCSharp;

/// <summary>
/// 装备分解窗口:新手引导分解时记下列表里第一件未强化的装备格
/// </summary>
public class EquipResolveWindow : Window
{
	public static EquipListCell NonIntensifyCell;
}
