// Stand-in for PathologicalGames PoolManager's SpawnPool: Spawn(name) puts an active copy of the pool's prefab of
// that name (the view Resources/Prefabs/Pool/<name>) under the pool, named as PoolManager names its copies:
// "<name>(Clone)" and a 3-digit count of that prefab's copies ("Truck(Clone)001").
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<string, int> count = new Dictionary<string, int>();

        public Transform Spawn(string prefabName)
        {
            GameObject inst = Instantiate(Resources.Load<GameObject>("Prefabs/Pool/" + prefabName));
            count[prefabName] = count.GetValueOrDefault(prefabName) + 1;
            inst.name += count[prefabName].ToString("000");
            inst.transform.parent = transform;
            inst.SetActive(true);
            return inst.transform;
        }
    }
}
