/*
 * Keeps reusable instances of prefabs, one pool per prefab asset, so that spawning and removing
 * objects reuses inactive instances instead of instantiating new ones. The static calls go through
 * the instance set in Awake. GetPrefabObject returns the first inactive pooled entry, or a new
 * instance, then activates it and places it. Recycle marks an entry inactive. Recycling with a
 * GameObject frees a whole pool, frees one instance, or destroys an unpooled object, and _NUKE
 * destroys every pooled instance. PooledObject is a component that caches an object's GameObject,
 * Transform and child mesh renderers.
 */
using UnityEngine;
using System.Collections.Generic;

public class PooledObject : MonoBehaviour
{
	public GameObject prefab;
	public bool Active;

	public bool DisableRenderers;
	public MeshRenderer[] Renderers;

	public GameObject gameObjCached;
	public Transform transformCached;

	void Awake()
	{
		// The cache is filled only when transformCached is unset, so values set in the Inspector
		// are kept.
		if(transformCached == null)
		{
			gameObjCached = gameObject;
			transformCached = gameObjCached.transform;
		}
		Renderers = gameObjCached.GetComponentsInChildren<MeshRenderer>();
	}
}

public class PoolingManager : MonoBehaviour
{
	private static PoolingManager Manager;
	private Dictionary<GameObject, ManagedObjectPool> m_ManagedObjectPools = new Dictionary<GameObject, ManagedObjectPool>();

	public class ManagedObjectPool
	{
		public List<AVManagedGameObject> Objects = new List<AVManagedGameObject>();
	}

	public static AVManagedGameObject Create(GameObject prefab)
	{
		return Create(prefab, Vector3.zero);
	}

	public static AVManagedGameObject CreateRandom(GameObject[] prefab)
	{
		// Random.Range with integers excludes the upper bound, so any index from 0 to Length - 1
		// can be picked. An empty array has no valid index.
		return Create( prefab[UnityEngine.Random.Range(0, prefab.Length)] );
	}

    public static AVManagedGameObject Create(GameObject prefab, Vector3 position)
    {
        return Create(prefab, position, Quaternion.identity);
    }

	public static AVManagedGameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
    {
		return Manager.GetPrefabObject(prefab, position, rotation);
	}

	public static bool GetIsOneInPool(GameObject prefab)
	{
		// ContainsKey is checked first because FindPrefabInPool reads the dictionary by key, which
		// throws for a prefab that has no pool. The result is true only when a pool exists and
		// holds an inactive entry.
		if(Manager.m_ManagedObjectPools.ContainsKey(prefab) && Manager.FindPrefabInPool(prefab) != null) {
			return true;
		}
		return false;
	}


	public static void Recycle(AVManagedGameObject obj)
	{
		if(obj == null)
			return;
		Manager.DestroyManagedGameObject(obj);
	}

	public static void Recycle(GameObject obj)
	{
		if( obj == null )
			return;
		Manager.DestroyObject(obj);
	}

	public static void _NUKE()
	{
		Manager._NUKEALL();
	}

	void Awake()
	{
		Manager = this;
	}

	private AVManagedGameObject GetPrefabObject(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		// The pool is created on the first request for a prefab.
		if(m_ManagedObjectPools.ContainsKey(prefab) == false) {
			m_ManagedObjectPools.Add(prefab, new ManagedObjectPool());
		}
	
		AVManagedGameObject prefabObject = FindPrefabInPool(prefab);
		if(prefabObject == null) {
			prefabObject = CreateNewPrefabInPool(prefab);
		}

		// activeInScene is the pool's own flag for an entry in use. It is set together with the
		// GameObject's active state.
		prefabObject.activeInScene = true;
		prefabObject.gameObject.SetActive(true);
		prefabObject.transform.position = position;
        prefabObject.transform.rotation = rotation;
		
		return prefabObject;
	}

	private AVManagedGameObject FindPrefabInPool(GameObject prefab)
	{
		ManagedObjectPool prefabObjectList = m_ManagedObjectPools[prefab];
		var prefabObjectCount = prefabObjectList.Objects.Count;

		// A linear scan returns the first free entry, or null when every entry is in use.
		for(int i = 0; i < prefabObjectCount; ++i)
		{
			AVManagedGameObject iObj = prefabObjectList.Objects[i];

			if(!iObj.activeInScene) {
				return iObj;
			}
		}
		return null;
	}

	private AVManagedGameObject CreateNewPrefabInPool(GameObject prefab)
	{
		AVManagedGameObject newObject= new AVManagedGameObject( (GameObject)Object.Instantiate(prefab) );
		newObject.prefab = prefab;
		m_ManagedObjectPools[prefab].Objects.Add(newObject);
		
		// New instances are parented under the manager.
		newObject.transform.parent = transform;
		
		return newObject;
	}

	private void DestroyManagedGameObject(AVManagedGameObject obj)
	{
		// Recycling only clears the flag and deactivates the object. The instance stays in its
		// pool for reuse.
		obj.activeInScene = false;
		obj.gameObject.SetActive(false);
	}

	private void DestroyObject(GameObject obj)
	{
		if(obj == null) {
			return;
		}

		// The prefab asset frees every pooled object of its pool; a spawned instance frees its own
		// pool entry. Any other object is destroyed.
		if(m_ManagedObjectPools.ContainsKey(obj))
		{
			ManagedObjectPool prefabObjectList = m_ManagedObjectPools[obj];
			var prefabObjectCount = prefabObjectList.Objects.Count;
			
			for(int i = 0; i < prefabObjectCount; ++i)
			{
				DestroyManagedGameObject(prefabObjectList.Objects[i]);
			}
			return;
		}
		foreach(ManagedObjectPool pool in m_ManagedObjectPools.Values)
		{
			// The search goes through every pool in turn, so its cost grows with the total number
			// of pooled objects.
			AVManagedGameObject managed = pool.Objects.Find(o => o.gameObject == obj);
			if(managed != null)
			{
				DestroyManagedGameObject(managed);
				return;
			}
		}

		Destroy(obj);
	}

	private void _NUKEALL(){
		foreach(ManagedObjectPool o in m_ManagedObjectPools.Values){
			// Every instance is destroyed and all pools are dropped. Later requests for a prefab
			// build a new pool from scratch.
			for( int i = 0; i < o.Objects.Count; ++i )
				Destroy(o.Objects[i].gameObject);
			o.Objects.Clear();
		}
		m_ManagedObjectPools.Clear();
	}

	private void _NUKEOBJECT(GameObject obj)
	{
		Destroy(obj);
	}

}
