/*
 * Tests for the pooling manager and the pooled object component. Create reuses a recycled instance
 * of the same prefab before it builds a new one, and places and parents what it returns. Recycling
 * by prefab frees all of that prefab's instances, while recycling a plain object destroys it.
 * _NUKE destroys every pooled object, yet the pool can still create objects afterwards.
 * PooledObject caches its own object, transform and child renderers.
 */
using UnityEngine;
using Xunit;

public class PoolTests
{
	private static GameObject Prefab(string path)
	{
		// Loads a prefab from the Resources folder by path.
		return (GameObject)Resources.Load(path, typeof(GameObject));
	}

	[Fact]
	public void CreateReusesAFreeInstanceBeforeMakingOneAndPlacesIt()
	{
		TestScene.StartMenu();
		GameObject board = Prefab("Hoverboards/Hoverboard 1");
		AVManagedGameObject first = PoolingManager.Create(board, new Vector3(1, 2, 3));
		// No free instance exists yet, so the second Create builds a separate object.
		AVManagedGameObject second = PoolingManager.Create(board);
		Assert.NotSame(first.gameObject, second.gameObject);
		Assert.Equal(new Vector3(1, 2, 3), first.transform.position);
		Assert.Same(TestScene.Find<PoolingManager>().transform, first.transform.parent);
		// Both instances are in use, so the pool holds no free one.
		Assert.False(PoolingManager.GetIsOneInPool(board));
		PoolingManager.Recycle(first);
		Assert.False(first.gameObject.activeSelf);
		Assert.True(PoolingManager.GetIsOneInPool(board));
		// (0, 1, 0, 0) is a half turn about the y axis, which differs from the default rotation
		// and so shows that Create applies the rotation.
		Quaternion turned = new Quaternion(0, 1, 0, 0);
		AVManagedGameObject again = PoolingManager.Create(board, Vector3.one, turned);
		// Create hands back the recycled instance itself rather than a new one, reactivated and
		// moved.
		Assert.Same(first, again);
		Assert.True(again.activeInScene && again.gameObject.activeSelf);
		Assert.Equal((Vector3.one, turned), (again.transform.position, again.transform.rotation));
	}

	[Fact]
	public void RecyclingThePrefabFreesItsInstancesAnOtherObjectIsDestroyedAndNukeDestroysAll()
	{
		TestScene.StartMenu();
		GameObject[] boards = { Prefab("Hoverboards/Hoverboard 2"), Prefab("Hoverboards/Hoverboard 3") };
		Assert.False(PoolingManager.GetIsOneInPool(boards[0]));
		AVManagedGameObject first = PoolingManager.Create(boards[0]);
		AVManagedGameObject second = PoolingManager.Create(boards[0]);
		// Recycling with the prefab deactivates every instance made from it.
		PoolingManager.Recycle(boards[0]);
		Assert.Equal((false, false), (first.activeInScene, second.activeInScene));
		AVManagedGameObject random = PoolingManager.CreateRandom(boards);
		Assert.Contains(random.prefab, boards);
		GameObject loose = new GameObject("Loose");
		PoolingManager.Recycle(loose);
		// The engine's == treats a destroyed object as null.
		Assert.True(loose == null);
		PoolingManager._NUKE();
		Assert.True(first.gameObject == null && second.gameObject == null && random.gameObject == null);
		Assert.False(PoolingManager.GetIsOneInPool(boards[0]));
		// After _NUKE has cleared everything, Create still builds a fresh object.
		Assert.NotNull(PoolingManager.Create(boards[0]).gameObject);
	}

	[Fact]
	public void PooledObjectCachesItsObjectAndTheRenderersBelowIt()
	{
		TestScene.StartMenu();
		GameObject coin = new GameObject("Coin");
		MeshRenderer mesh = new GameObject("Mesh").AddComponent<MeshRenderer>();
		mesh.transform.parent = coin.transform;
		// The child renderer is attached before the component is added, so the renderers cached at
		// that point include it.
		PooledObject pooled = coin.AddComponent<PooledObject>();
		Assert.Same(coin, pooled.gameObjCached);
		Assert.Same(coin.transform, pooled.transformCached);
		Assert.Equal(new[] { mesh }, pooled.Renderers);
	}
}
