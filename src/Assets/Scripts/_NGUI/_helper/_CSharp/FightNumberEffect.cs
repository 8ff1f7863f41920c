using UnityEngine;

// 战斗飘字(伤害数字)特效, 由 UICreate.createByType 从 PoolManager 取或新建
public class FightNumberEffect : MonoBehaviour
{
}
