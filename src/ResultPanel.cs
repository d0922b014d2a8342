using UnityEngine;

/// <summary>
/// The scratch card's result: resultNum 0 wins nothing, 1 to 5 win 8, 28, 58, 188 or 588 coins
/// (GiftPanel's reward types). A tap on it closes it, and the scratch card under it gets ready for
/// its next round.
/// </summary>
public class ResultPanel : MonoBehaviour
{
	private static readonly int[] rewards = { 0, 8, 28, 58, 188, 588 };

	public int resultNum;
	public UILabel labelResult;

	void Start()
	{
		UIEventListener.Get(gameObject).onClick = OnClose;
		int reward = resultNum > 0 && resultNum < rewards.Length ? rewards[resultNum] : 0;
		labelResult.text = reward > 0 ? "恭喜获得" + reward + "鑫币" : "很遗憾，没有中奖";
	}

	private void OnClose(GameObject button)
	{
		transform.parent.SendMessage("ResetGiftState");
		Destroy(gameObject);
	}
}
