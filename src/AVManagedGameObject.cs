using UnityEngine;

/// <summary>
/// An object that PoolingManager hands out; it is free again once activeInScene is false.
/// </summary>
public class AVManagedGameObject
{
	public GameObject prefab;
	public bool activeInScene;
	public GameObject gameObject;
	public Transform transform;

	public AVManagedGameObject(GameObject go)
	{
		gameObject = go;
		transform = go.transform;
	}
}
