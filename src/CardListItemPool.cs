using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of card list items, one stack per widget prefab name. Items given back are kept inactive
/// under a holder that outlives scene loads, with their click handlers cleared.
/// </summary>
public class CardListItemPool
{
	private static CardListItemPool m_instance;

	private Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();
	private GameObject holder;

	public static CardListItemPool Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new CardListItemPool();
			}
			return m_instance;
		}
	}

	public GameObject GetListItem(string prefabName)
	{
		Stack<GameObject> pool;
		if (pools.TryGetValue(prefabName, out pool))
		{
			while (pool.Count > 0)
			{
				GameObject item = pool.Pop();
				if (item != null)
				{
					item.SetActive(true);
					return item;
				}
			}
		}
		return ResourceManager.Instance.loadWidget(prefabName);
	}

	public void DestroyItemAndPushToPool(GameObject item, string prefabName)
	{
		if (holder == null)
		{
			holder = new GameObject("CardListItemPool");
			Object.DontDestroyOnLoad(holder);
		}
		UIEventListener listener = item.GetComponent<UIEventListener>();
		if (listener != null)
		{
			listener.onClick = null;
			listener.onPress = null;
		}
		item.SetActive(false);
		item.transform.parent = holder.transform;
		Stack<GameObject> pool;
		if (!pools.TryGetValue(prefabName, out pool))
		{
			pool = new Stack<GameObject>();
			pools.Add(prefabName, pool);
		}
		pool.Push(item);
	}
}
