/*
 * Abstract base for screens that move in and out through NeedToMoveIn and NeedToMoveOut. It holds
 * the current position, a next screen and tween components for subclasses.
 */
using UnityEngine;

abstract public class UIContorller : MonoBehaviour
{
    #region Property
    public MainUILogic.PosEnum curApperaPos { get; set; }

    public GameObject NextController { get; set; }
    #endregion

    protected TweenTransform tweenTransform;
    protected TweenAlpha tweenAlpha;

    /// <summary>
    /// 跳转到当前界面。
    /// </summary>
    public abstract void NeedToMoveIn();

    /// <summary>
    /// 退出界面。
    /// </summary>
    /// <param name="finalPos"> 最终位置. </param>
    public abstract void NeedToMoveOut(MainUILogic.PosEnum finalPos);
}
