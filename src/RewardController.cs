/*
 * Shows the player's reward task list as a scrolling grid and claims rewards for tasks in state 1.
 * When the panel is enabled, it requests the task list from the server, and the callback rebuilds
 * one prefab row per task from the local player's taskList, with tasks of type 2 or 12 in state 1
 * moved to the top. Clicking a row sends a finish request for that task's template ID; on success
 * a reward tip is shown, and its confirm button fetches the list again, so the grid is rebuilt.
 * The panel slides in and out between MainUILogic's right and center positions with position and
 * alpha tweens.
 */
using System.Collections.Generic;
using card.net;
using UnityEngine;
using System;
using Games.CharacterLogic;
using GCGame.Table;

public class RewardController : UIContorller
{
    public GameObject gridTask;

    /// <summary>
    /// Name of the widget prefab loaded through ResourceManager for each row.
    /// </summary>
    private string taskListItem = "RewardItem";
    /// <summary>
    /// Rows created by ShowWindows, kept so DestroyItems can remove them before a rebuild or on
    /// disable.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();
    private MainUILogic mainLogic;

    /// <summary>
    /// Set from the local player in ShowWindows; FinishTask and UpdateTaskListDone read it
    /// afterwards.
    /// </summary>
    private List<UserTask> taskList;
    /// <summary>
    /// Template ID of the task last sent for finishing, used later to look up its quest rewards
    /// when the reply arrives.
    /// </summary>
    private int taskId;
    public UIScrollBar scrollBar;
    public UIDraggablePanel dragPanel;

    void Start()
    {
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
    }

    void OnEnable()
    {
        // The reply calls UpdateTaskListDone, which builds the rows.
        NetworkSender.Instance().getTaskList(new UIListener.OnReceive(this.UpdateTaskListDone));

        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        curApperaPos = MainUILogic.PosEnum.RIGHTPOS;
        // Assigning with = replaces any earlier handler on the team controller, so only this
        // panel's move-in is hooked.
        mainLogic.getController(MainUILogic.ChildIndex.TeamController).GetComponent<TeamController>().teamMoveOutFinished =
            new TeamController.TeamMoveOutFinished(this.NeedToMoveIn);
    }

    public override void NeedToMoveIn()
    {
        if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
        {
            this.transform.localPosition = mainLogic.CenterPos.localPosition;
        }
        else
        {
            Debug.Log("Reward page moving !");
            tweenTransform = gameObject.GetComponent<TweenTransform>();
            // Slides from the right anchor to the center over 0.4 s while the alpha fades from 0
            // to 1 over 0.9 s.
            TweenTransform tween = TweenTransform.Begin(gameObject, 0.4f, mainLogic.RightPos, mainLogic.CenterPos);
            tween.callWhenFinished = string.Empty;

            tweenAlpha = gameObject.GetComponent<TweenAlpha>();
            gameObject.GetComponent<UIPanel>().alpha = 0;
            TweenAlpha.Begin(gameObject, 0.9f, 1.0f);
        }
    }

    public override void NeedToMoveOut(MainUILogic.PosEnum finalPos)
    {
        curApperaPos = finalPos;
        if (curApperaPos == MainUILogic.PosEnum.CENTERPOS)
        {

            // When the target is the center, the panel is simply hidden with no tween.
            this.gameObject.SetActive(false);
        }
        else
        {
            tweenTransform = gameObject.GetComponent<TweenTransform>();
            tweenTransform.delay = 0;
            TweenTransform tween = TweenTransform.Begin(gameObject, 0.4f, mainLogic.CenterPos, mainLogic.RightPos);
            // When the slide ends, the tween calls "OnRewardMoveOutFinished" on the team
            // controller object.
            tween.eventReceiver = mainLogic.getController(MainUILogic.ChildIndex.TeamController);
            tween.callWhenFinished = "OnRewardMoveOutFinished";

            tweenAlpha = gameObject.GetComponent<TweenAlpha>();
            tweenAlpha.delay = 0;
            gameObject.GetComponent<UIPanel>().alpha = 1;
            TweenAlpha.Begin(gameObject, 0.4f, 0.0f);
        }
    }
    void Update()
    {
        FreashScroll();
    }
    void FreashScroll()
    {
        // At either end of the scroll range (0 or 1) the vertical drag scale drops to 0.1, so
        // pulling past the end barely moves the list; anywhere between, it is 1.
        if (scrollBar.scrollValue == 0 || scrollBar.scrollValue == 1)
        {
            dragPanel.scale.y = 0.1f;
        }
        else
        {
            dragPanel.scale.y = 1f;
        }
    }
    void OnDisable()
    {
        // Resets the scroll to the top and removes all rows, so the next enable starts from an
        // empty grid.
        scrollBar.scrollValue = 0;
        DestroyItems();
    }

    private void DestroyItems()
    {
        foreach (var item in items)
        {
            Destroy(item);
        }
        items.Clear();
    }

    public void ShowWindows()
    {
        Debug.Log("showWindow");
        taskList = Obj_MyselfPlayer.GetMe().taskList;
        if (taskList != null)
        {
            List<UserTask> tempFinishedAddToUncompleted = new List<UserTask>();
            List<UserTask> tempNotFinishedAddToUncompleted = new List<UserTask>();
            // RemoveAt followed by i-- keeps the index on the element that slid into the removed
            // slot, so no task is skipped.
            for (int i = 0; i < taskList.Count; i++)
            {
                if (taskList[i].state == 1 && taskList[i].taskType == 2)
                {
                    tempFinishedAddToUncompleted.Add(taskList[i]);
                    taskList.RemoveAt(i);
                    i--;
                }
                else if (taskList[i].taskType == 12 && taskList[i].state == 1)
                {
                    tempNotFinishedAddToUncompleted.Add(taskList[i]);
                    taskList.RemoveAt(i);
                    i--;
                }
            }
            // Each group is sorted by request ascending, then inserted one at a time at index 0,
            // which reverses it: requests 3 and 7 sort to [3, 7] and end up as [7, 3]. The type 12
            // group is inserted last, so it sits in front of the type 2 group.
            tempFinishedAddToUncompleted.Sort(CompareTo);
            tempNotFinishedAddToUncompleted.Sort(CompareTo);
            for (int i = 0; i < tempFinishedAddToUncompleted.Count; i++)
            {
                taskList.Insert(0, tempFinishedAddToUncompleted[i]);
            }
            tempFinishedAddToUncompleted.Clear();
            for (int i = 0; i < tempNotFinishedAddToUncompleted.Count; i++)
            {
                taskList.Insert(0, tempNotFinishedAddToUncompleted[i]);
            }
            tempNotFinishedAddToUncompleted.Clear();
            for (int i = 0; i < taskList.Count; i++)
            {
                GameObject prefab = ResourceManager.Instance.loadWidget(taskListItem);
                prefab.transform.parent = gridTask.transform;
                prefab.transform.localPosition = new Vector3(0, 0, -1);
                prefab.transform.localScale = new Vector3(1, 1, 1);
                // The row's name holds the template ID as text; FinishTask parses it back to find
                // the task.
                prefab.name = taskList[i].templetID.ToString();
                UIEventListener.Get(prefab).onClick += this.FinishTask;

                UISprite cardIcon = prefab.transform.FindChild("CardIcon/Icon").GetComponent<UISprite>();
                
                    // A task with a known card template shows that card's head; otherwise the
                    // first positive reward among dollar, power, gold and prop picks a fixed
                    // sprite, and with none positive the prefab's sprite is left unchanged.
                    if (TableManager.GetCardByID(taskList[i].cardTempletID) != null)
                    {
                        AtlasManager.Instance.setHeadByTempletID(cardIcon, taskList[i].cardTempletID);
                    }
                    else
                    {
                        if (taskList[i].dollar > 0)
                        {
                            cardIcon.spriteName = "icon_chongzhi3";
                        }
                        else if (taskList[i].power > 0)
                        {
                            cardIcon.spriteName = "icon_junyongliangdai";
                        }
                        else if (taskList[i].gold > 0)
                        {
                            cardIcon.spriteName = "icon_qianbi";
                        }
                        else if (taskList[i].propID > 0)
                        {
                            cardIcon.spriteName = "daojubao";
                        }
                    }
                
                UILabel taskName = prefab.transform.FindChild("LabelName").GetComponent<UILabel>();
                taskName.text = taskList[i].title.ToString();
                UILabel content = prefab.transform.FindChild("LabelContent").GetComponent<UILabel>();
                content.text = GetTaskContent(taskList[i]);

                UILabel state = prefab.transform.FindChild("LabelState").GetComponent<UILabel>();

                // Types 5 and 12 show "1/1" or "0/1" from the state alone; all others show
                // progress, such as "2/5" for process 2 and request 5.
                if (taskList[i].taskType == 5 || taskList[i].taskType == 12)
                {
                    if (taskList[i].state == 1)
                    {
                        state.text = "1/1";
                    }
                    else
                    {
                        state.text = "0/1";
                    }
                }
                else
                {
                    state.text = taskList[i].process + "/" + taskList[i].request;
                }

                UISprite finishState = prefab.transform.FindChild("SpriteState").GetComponent<UISprite>();

                if (taskList[i].state == 1)
                {
                    finishState.spriteName = "yiwancheng";
                }
                else
                {
                    finishState.spriteName = "jinxingzhong";
                }
                items.Add(prefab);
            }
        }
        gridTask.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Orders by request ascending; because it never returns 0, equal requests compare as 1.
    /// </summary>
    public static int CompareTo(UserTask taskA, UserTask taskB)
    {
        int flag = 0;
        if (taskB.request > taskA.request)
        {
            flag = -1;
        }
        else
            flag = 1;
        return flag;
    }

    public string GetTaskContent(UserTask task)
    {
        string content = string.Empty;

        // Only these six task types get text, with the request value inserted where a count is
        // needed; any other type returns an empty string.
        if (task.taskType == (int)CommonUtil.TASK_TYPE.SIGNIN_CHOSE)
        {
            content = "登陆奖励";
        }
        else if (task.taskType == (int)CommonUtil.TASK_TYPE.SIGNIN_COUNT)
        {
            content = "累计登陆" + task.request + "天";
        }
        else if (task.taskType == (int)CommonUtil.TASK_TYPE.USER_LEVEL)
        {
            content = "等级提升至" + task.request + "级";
        }
        else if (task.taskType == (int)CommonUtil.TASK_TYPE.FCHARGE)
        {
            content = "充值" + task.request + "钻石";
        }
        else if (task.taskType == (int)CommonUtil.TASK_TYPE.CHARGE_DOLLA)
        {
            content = "累计充值" + task.request + "钻石";
        }
        else if (task.taskType == (int)CommonUtil.TASK_TYPE.COPY_PASSABLE)
        {
            content = "完成关卡";
        }

        return content;
    }

    public void FinishTask(GameObject item)
    {
        for (int i = 0; i < taskList.Count; i++)
        {
            // Only a task in state 1 is sent; a click on any other row does nothing.
            if (taskList[i].templetID == int.Parse(item.name))
            {
                if (taskList[i].state == 1)
                {
                    taskId = taskList[i].templetID;
                    if (TableManager.GetQuestByID(taskId).RewardPower > 0)
                    {
                        // A quest that rewards power is refused with tip 60 when the player's
                        // power already equals the physical value for their level.
                        if (Obj_MyselfPlayer.GetMe().power == TableManager.GetIdexperienceByID(Obj_MyselfPlayer.GetMe().level).IDPhysicalValue)
                        {
                            TipsManager.showMessageByID(60);
                            return;
                        }
                    }
                    // Ends the search after the first matching task; the reply arrives in
                    // UpdateTaskList.
                    NetworkSender.Instance().sendFinishTask(new UIListener.OnReceive(this.UpdateTaskList), taskList[i].templetID);
                    return;
                }
            }
        }
    }

    public void UpdateTaskList(bool bSuccess)
    {
        if (bSuccess)
        {
            Debug.Log("TableManager.GetQuestByID(taskId).RewardDollar=" + TableManager.GetQuestByID(taskId).RewardDollar);
            SoundManager.Instance.PlayEffectSound("reward");
            GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
            // Runs only on success, so a failed finish shows no tip and does not refresh the list.
            ShowMessageBox(bSuccess);
        }
    }
    public void GetTaskList(GameObject go)
    {
        NetworkSender.Instance().getTaskList(new UIListener.OnReceive(this.UpdateTaskListDone));
    }
    public void ShowMessageBox(bool bSuccess)
    {
        if (bSuccess)
        {
            // Reward kinds are tried in order (gold, dollar, power, items), and -1 counts as no
            // reward, so only the first present kind gets a tip.
            if (TableManager.GetQuestByID(taskId).RewardGold != -1)
            {
                TipsManager.showMessageByID(61, TableManager.GetQuestByID(taskId).RewardGold.ToString());
                UIEventListener.Get(TipsManager.getYesButton()).onClick += this.GetTaskList;
                return;
            }
            if (TableManager.GetQuestByID(taskId).RewardDollar != -1)
            {
                TipsManager.showMessageByID(62, TableManager.GetQuestByID(taskId).RewardDollar.ToString());
                UIEventListener.Get(TipsManager.getYesButton()).onClick += this.GetTaskList;
                return;
            }
            if (TableManager.GetQuestByID(taskId).RewardPower != -1)
            {
                TipsManager.showMessageByID(63);
                UIEventListener.Get(TipsManager.getYesButton()).onClick += this.GetTaskList;
                return;
            }
            if (TableManager.GetQuestByID(taskId).AttitemNUM != -1 || TableManager.GetQuestByID(taskId).HpitemNUM != -1)
            {
                int atkItemNUM = TableManager.GetQuestByID(taskId).AttitemNUM;
                int hpItemNUM = TableManager.GetQuestByID(taskId).HpitemNUM;
                // With attack items 0 and HP items 3 this shows tip 149 with "3"; with both
                // positive, tip 64 shows both counts.
                if (atkItemNUM <= 0 && hpItemNUM > 0)
                {
                    TipsManager.showMessageByID(149, hpItemNUM.ToString());
                }
                else if (atkItemNUM > 0 && hpItemNUM <= 0)
                {
                    TipsManager.showMessageByID(148, atkItemNUM.ToString());
                }
                else
                {
                    TipsManager.showMessageByID(64, TableManager.GetQuestByID(taskId).AttitemNUM.ToString(),
                        TableManager.GetQuestByID(taskId).HpitemNUM.ToString());
                }
                // The confirm button fetches the list again, which triggers the rebuild in
                // UpdateTaskListDone.
                UIEventListener.Get(TipsManager.getYesButton()).onClick += this.GetTaskList;
                return;
            }
            if (TableManager.GetQuestByID(taskId).RewardID != -1)
            {
            }
        }
    }

    public void UpdateTaskListDone(bool bSuccess)
    {
        // The count comes from the list read during the previous ShowWindows, before the rebuild
        // below reads it again; on the first enable taskList is still null and the count is
        // skipped.
        if (taskList != null)
        {
            int taskCount = 0;
            for (int i = 0; i < taskList.Count; i++)
            {
                if (taskList[i].state == 1)
                {
                    taskCount++;
                }
            }
            Obj_MyselfPlayer.GetMe().taskListCount = taskCount;
        }
        // Old rows must go before ShowWindows adds new ones, or both sets would stay in the grid.
        DestroyItems();
        ShowWindows();
        GameObject.FindWithTag("MainController").SendMessage("updateUserInfo");
    }

    public void OnMainClick()
    {

        mainLogic.SendMessage("OnMainClick");
    }
}
