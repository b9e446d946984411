// Stand-in for PathologicalGames PoolManager's SpawnPool: Spawn(name) puts an active copy of the pool's prefab of
// that name (the view Resources/Prefabs/Pool/<name>) under the pool.
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public Transform Spawn(string prefabName)
        {
            GameObject inst = Instantiate(Resources.Load<GameObject>("Prefabs/Pool/" + prefabName));
            inst.transform.parent = transform;
            inst.SetActive(true);
            return inst.transform;
        }
    }
}

// The scripts import the namespace Pool (the game's own pool code); nothing in it is called.
namespace Pool
{
    static class PoolNamespace { }
}
