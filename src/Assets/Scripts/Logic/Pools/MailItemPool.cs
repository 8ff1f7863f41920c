/*
 * Static pool of mail item objects. On its first call, getMailPrefabs creates the container under
 * the window UI and the list. It then hands out the oldest pooled object, unparented and active,
 * or a new object with a MailItemPrb when the pool is empty. PoolObject deactivates an object and
 * parks it under the container. It needs getMailPrefabs to have run once, since the container and
 * the list are created there.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailItemPool : MonoBehaviour
{
    public GameObject Mail;
    public static MailItemPool instance;
    public static MailItemPrb MailPrefabs;
	static List<GameObject> pooledObjects;
    protected static GameObject containerObject;
    public static bool isHaveCreate = false;
    public static GameObject getMailPrefabs()
    {
        if (pooledObjects == null)
        {
            isHaveCreate = true;
            containerObject = new GameObject("MailItemPool");
            containerObject.transform.parent = DataUtils.getWindowUIGo.transform;
            
            pooledObjects = new List<GameObject>();
        }
        if (pooledObjects.Count > 0)
        {
            GameObject prb = pooledObjects[0];
            //从对象池中删除
            pooledObjects.RemoveAt(0);

            prb.transform.parent = null;
			prb.SetActive( true );
            return prb;
        }

        GameObject go = new GameObject();

        // MailPrefabs only refers to the most recently created item.
        MailPrefabs = go.AddComponent<MailItemPrb>();

        return MailPrefabs.gameObject;
    }
    /// <summary>
    /// 回收对象池
    /// </summary>
    /// <param name="obj"></param>
	public static void PoolObject( GameObject obj )
	{
		obj.SetActive( false );
		obj.transform.parent = containerObject.transform;
		pooledObjects.Add( obj );
	}

}
