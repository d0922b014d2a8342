using UnityEngine;
using GCGame.Table;

/// <summary>
/// The scrolling battle background ("Scenarios"): the chapter's picture, moved while the team
/// advances, fast while the cards fly in, then slow, then stopped.
/// </summary>
public class BattleScenario : MonoBehaviour
{
    private const float FAST_SPEED = 400f;
    private const float SLOW_SPEED = 100f;
    private const float LOOP_HEIGHT = 1024f;

    public UISprite background;

    private float speed = SLOW_SPEED;

    public void SetDungeonID(int dungeonId)
    {
        background.spriteName = "changjing_" + TableManager.GetDungeonByID(dungeonId).Dungeonparent;
    }

    public void MoveFast()
    {
        speed = FAST_SPEED;
    }

    public void MoveSlow()
    {
        speed = SLOW_SPEED;
    }

    public void Stop()
    {
        speed = 0f;
    }

    /// <summary>
    /// Scrolls down by speed * dt, wrapping every LOOP_HEIGHT.
    /// </summary>
    public void Move(float dt)
    {
        Vector3 pos = transform.localPosition;
        pos.y -= speed * dt;
        if (pos.y <= -LOOP_HEIGHT)
            pos.y += LOOP_HEIGHT;
        transform.localPosition = pos;
    }
}
