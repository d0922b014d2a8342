using UnityEngine;

/// <summary>
/// A guide that shows one text per step on the overlay while the player works the real screens;
/// the screens call NextStep as the player goes on. After the last text the next call ends it.
/// </summary>
public abstract class GuideScript : GuideBasic
{
    protected abstract int[] Texts { get; }
    protected abstract GuideManager.GUIDE_STEP Step { get; }

    protected static T GetInstance<T>(ref T instance) where T : GuideScript
    {
        if (!instance)
        {
            instance = FindObjectOfType(typeof(T)) as T;
            if (!instance)
            {
                GameObject go = new GameObject(typeof(T).Name);
                instance = go.AddComponent(typeof(T)) as T;
            }
        }
        return instance;
    }

    public void Init(GuidePlayer gp, MainUILogic mul)
    {
        InitGuide(gp, mul);
        curstep = 0;
    }

    public void PlayGuide()
    {
        player.nextStep = null;
        player.SetPlayerActive(true);
        player.SetZhaoActive(false);
        player.SetRowActive(false);
        player.SetButtonEnable(false);
        NextStep();
    }

    public void NextStep()
    {
        if (!player || GuideManager.Instance.currentStep != Step)
        {
            return;
        }
        if (curstep < Texts.Length)
        {
            player.ShowLabel(Texts[curstep]);
        }
        else if (curstep == Texts.Length)
        {
            Finish();
        }
        curstep++;
    }

    protected virtual void Finish()
    {
        player.SetPlayerActive(false);
        GuideManager.Instance.FinishedStep(Step);
    }
}

/// <summary>Card level-up (CRAFT): pick the card, the material, then back to Main.</summary>
public class GuideUpdate : GuideScript
{
    private static GuideUpdate _instance;
    public static GuideUpdate Instance { get { return GetInstance(ref _instance); } }
    protected override int[] Texts { get { return new int[] { 3001, 3002, 3003 }; } }
    protected override GuideManager.GUIDE_STEP Step { get { return GuideManager.GUIDE_STEP.CRAFT; } }
}

/// <summary>Lottery (LOTTERY): the shop, a friend-point draw, the card drawn.</summary>
public class GuideLottery : GuideScript
{
    private static GuideLottery _instance;
    public static GuideLottery Instance { get { return GetInstance(ref _instance); } }
    protected override int[] Texts { get { return new int[] { 3004, 3005, 3006 }; } }
    protected override GuideManager.GUIDE_STEP Step { get { return GuideManager.GUIDE_STEP.LOTTERY; } }
}

/// <summary>
/// Dungeon (COPY): chapter, stage, helper, fight. It ends at the fight; the server's battle steps
/// move the guide on, so it plays again on the next main screen until then.
/// </summary>
public class GuideCopy : GuideScript
{
    private static GuideCopy _instance;
    public static GuideCopy Instance { get { return GetInstance(ref _instance); } }
    protected override int[] Texts { get { return new int[] { 3007, 3008, 3009, 3010, 3011, 3012 }; } }
    protected override GuideManager.GUIDE_STEP Step { get { return GuideManager.GUIDE_STEP.COPY; } }

    protected override void Finish()
    {
        player.SetPlayerActive(false);
    }
}
