using UnityEngine;

/// <summary>
/// The team page, the main screen's home window. When it has slid out it calls
/// teamMoveOutFinished so the next page slides in; when that page has slid out the page comes
/// back in.
/// </summary>
public class TeamController : UIContorller
{
	public delegate void TeamMoveOutFinished();

	public TeamMoveOutFinished teamMoveOutFinished;

	private MainUILogic mainLogic;

	void Awake()
	{
		curApperaPos = MainUILogic.PosEnum.CENTERPOS;
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
	}

	/// <summary>
	/// The dungeon button, which the guide after the WLS copy points at.
	/// </summary>
	public GameObject getGuideMissionButton()
	{
		return transform.FindChild("Dungeon").gameObject;
	}

	public override void NeedToMoveIn()
	{
		gameObject.SetActive(true);
		if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
		{
			transform.localPosition = mainLogic.CenterPos.localPosition;
		}
		else
		{
			TweenTransform.Begin(gameObject, 0.4f, SidePos(curApperaPos), mainLogic.CenterPos);
			gameObject.GetComponent<UIPanel>().alpha = 0;
			TweenAlpha.Begin(gameObject, 0.9f, 1);
			curApperaPos = MainUILogic.PosEnum.CENTERPOS;
		}
	}

	public override void NeedToMoveOut(MainUILogic.PosEnum finalPos)
	{
		curApperaPos = finalPos;
		if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
		{
			gameObject.SetActive(false);
			OnTeamMoveOutFinished(null);
		}
		else
		{
			TweenTransform.Begin(gameObject, 0.4f, mainLogic.CenterPos, SidePos(finalPos)).onFinished = OnTeamMoveOutFinished;
		}
	}

	private Transform SidePos(MainUILogic.PosEnum pos)
	{
		return pos == MainUILogic.PosEnum.LEFTPOS ? mainLogic.LeftPos : mainLogic.RightPos;
	}

	private void OnTeamMoveOutFinished(UITweener tween)
	{
		if (teamMoveOutFinished != null)
		{
			teamMoveOutFinished();
		}
	}

	// Tween callbacks of the pages that slide out beside the team page.
	private void OnHeroMoveOutFinished()
	{
		NeedToMoveIn();
	}

	private void OnPaymentMoveOutFinished()
	{
		NeedToMoveIn();
	}

	private void OnRewardMoveOutFinished()
	{
		NeedToMoveIn();
	}

	private void OnSelectBattleAssistMoveOutFinished()
	{
		NeedToMoveIn();
	}
}
