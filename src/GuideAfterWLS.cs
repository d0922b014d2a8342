/*
 * Runs a short scripted guide with three steps: show a text label, then point an arrow at the team
 * screen's guide mission button, then report completion. Init stores the player and UI logic and
 * resets curstep. PlayGuide runs the first step and hands NextStep to the player as its advance
 * callback. Each NextStep call starts the coroutine for the current curstep and then increments
 * curstep.
 */
using UnityEngine;
using System.Collections;

public class GuideAfterWLS : GuideBasic
{
	private static GuideAfterWLS _instance = null;

	public enum GUIDE_WLS_STEP {
		NONE = -1,
		LABEL_1 = 0,
		SELECT_1 = 1,
		END
	}
	
	public static int[] guide_wls_texts = {3023};
	
	public static GuideAfterWLS Instance
	{
		get
		{
			// Reuses any instance already in the scene; otherwise creates a host GameObject
			// carrying this component.
			if(!_instance)
			{
				_instance = GameObject.FindObjectOfType(typeof(GuideAfterWLS)) as GuideAfterWLS;
				if (!_instance)
				{
					GameObject manager = new GameObject("GuideAfterWLS");
					_instance = manager.AddComponent(typeof(GuideAfterWLS)) as GuideAfterWLS;
				}
			}
			return _instance;
		}
	}
	
	public void Init(GuidePlayer gp, MainUILogic mul)
	{
		InitGuide(gp, mul);
		curstep = 0;
	}
	
	public void PlayGuide()
	{
		labelIndex = 0;
		NextStep();
		player.SetPlayerActive(true);
		player.nextStep = NextStep;
	}
	
	public void NextStep()
	{
		if ((GUIDE_WLS_STEP)curstep != GUIDE_WLS_STEP.NONE)
		{
			StartCoroutine(ShowGuideLeader((GUIDE_WLS_STEP)curstep));
		}
		// After the increment, curstep names the step to run next. Values past END match no case,
		// so further calls do nothing visible.
		curstep++;
	}
	
	public void ButtonNextStep(GameObject Button)
	{
		NextStep();
	}
	
	private IEnumerator ShowGuideLeader(GUIDE_WLS_STEP currentstep)
	{
		switch(currentstep)
		{
		case GUIDE_WLS_STEP.LABEL_1:
			player.ShowLabel(guide_wls_texts[labelIndex++]);
			player.SetZhaoActive(true);
			player.SetButtonEnable(false);
			// The button stays disabled for one second longer than waitSecond, so the label cannot
			// be skipped early.
			yield return new WaitForSeconds(waitSecond+1.0f);
			player.SetButtonEnable(true);
			break;
		case GUIDE_WLS_STEP.SELECT_1:
			player.SetZhaoActive(false);
			player.SetRowActive(false);
			TeamController teamController = mainLogic.getController(MainUILogic.ChildIndex.TeamController).GetComponent<TeamController>();
			SetKeyObj(teamController.getGuideMissionButton());
			UpdateKeyObject();
			// With the player's callback cleared, END runs only on a separate NextStep call, such
			// as ButtonNextStep.
			player.nextStep = null;
			player.SetRowPositionPS(keyObject);
			player.SetRowActive(true);
			break;
		case GUIDE_WLS_STEP.END:
			RecoverKeyObject();
			GuideManager.Instance.FinishedStep(GuideManager.GUIDE_STEP.WLSCOPY);
			player.SetZhaoActive(false);
			player.SetRowActive(false);
			player.SetPlayerActive(false);
			break;
		}
	}
}
