using System;
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObject;

/// <summary>
/// Builds the items of a card list window through its owner's callbacks: the items of the last
/// build are cleared, the owner gives the ordered list and shows each entry, is told when all are
/// shown, and the window's grids lay the items out.
/// </summary>
public class BagItemsPage : MonoBehaviour
{
	public Func<List<UserCardItem>> onCalculateShowItemsFunction;
	public Func<List<UserFriend>> onCalculateShowFriendsItemsFunction;
	public Func<List<AssistFriend>> onCalculateShowAssistFriendItemsFunction;
	public Action<UIDraggablePanel.DragonMode> onDragonFinishedClearItemsFun;
	public Action<UserCardItem> onShowCardItemFunction;
	public Action<AssistFriend> onShowAssistFriendItemFunction;
	public Action onShowCardItemCompleteFunction;

	public void StartBagItemPages()
	{
		if (onDragonFinishedClearItemsFun != null)
		{
			onDragonFinishedClearItemsFun(UIDraggablePanel.DragonMode.Up);
		}
		if (onCalculateShowItemsFunction != null && onShowCardItemFunction != null)
		{
			foreach (UserCardItem card in onCalculateShowItemsFunction())
			{
				onShowCardItemFunction(card);
			}
		}
		if (onCalculateShowAssistFriendItemsFunction != null && onShowAssistFriendItemFunction != null)
		{
			foreach (AssistFriend friend in onCalculateShowAssistFriendItemsFunction())
			{
				onShowAssistFriendItemFunction(friend);
			}
		}
		if (onShowCardItemCompleteFunction != null)
		{
			onShowCardItemCompleteFunction();
		}
		foreach (UIGrid grid in gameObject.GetComponentsInChildren<UIGrid>())
		{
			grid.repositionNow = true;
		}
	}
}
