using Common;
using UnityEngine;

/// <summary>
/// A pooled object handed out by a PrefabManager. Killing it puts it back in its pool (inactive)
/// so that the next request of the same prefab reuses it.
/// </summary>
public class SwarmItem : MonoBehaviour, IRecyclable
{
	private Game.PrefabManager manager;
	private string prefabName;

	/// <summary>
	/// Called by the PrefabManager that made this copy.
	/// </summary>
	public void Init(Game.PrefabManager manager, string prefabName)
	{
		this.manager = manager;
		this.prefabName = prefabName;
	}

	public string PrefabName
	{
		get { return prefabName; }
	}

	/// <summary>
	/// Deactivates the item and returns it to its pool. An item that no pool made is destroyed.
	/// </summary>
	public void Kill()
	{
		if (manager == null)
		{
			Destroy(gameObject);
			return;
		}

		if (!gameObject.activeSelf)
		{
			// already back in the pool
			return;
		}

		gameObject.SetActive(false);
		manager.Return(this);
	}

	public void Recycle()
	{
		Kill();
	}
}
