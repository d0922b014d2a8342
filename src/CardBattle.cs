/*
 * Drives the on-screen view of one battle card: fade-in and fade-out tweens of its icon, frames
 * and HP display, death effects, and what is left behind after death. When the card dies,
 * Disappear fades it out and plays the dead effect; once OnTweenFinished runs, a card of the
 * player's own camp shows a tomb while any other card spawns a drop from its drop bag. In the
 * waiting-for-command state, clicking a dead card of the player's own troop offers a paid revive,
 * and confirming it spends money, revives the owner and plays a revive animation. Movement
 * callbacks change the background's scroll speed.
 */
using UnityEngine;
using Games.LogicObject;

public class CardBattle : MonoBehaviour
{
	public UITexture 		cardIcon;
	public UISprite			cardFrame;
	public UISprite			category;
	public UISprite			catFrame;		//职业的铸边框
	public UILabel			cardName;
	public UISprite 		deadEffect;
	public UISprite			tomb;
	public GameObject		revive;
	public UISprite			reviveDead;
	public UISprite			reviveWord;
	public GameObject		cardBox;
	public GameObject		itemBox;
	public GameObject 		dropMoney;
	private GameObject		battleTopUI;
	public GameObject 		comfirmDialog;
	/// <summary>
	/// Background found by the name Scenarios in Start; the movement callbacks call its
	/// BattleScenario to speed up, slow down or stop scrolling.
	/// </summary>
	private GameObject 		battleBg;
	
	/// <summary>
	/// Logic card this view mirrors, read for camp, state, drop bag and card ID, so it must be set
	/// through Owner before the death, click and revive handlers run.
	/// </summary>
	private Games.LogicObject.BattleCard mOwner;
	/// <summary>
	/// Last drop spawned by ShowBox; each new drop replaces the reference.
	/// </summary>
	private GameObject mBox;
	
	private BattleMovieController mBattleMovie;
	
	/// <summary>
	/// True from ShowReviveAnimation starting the animation until OnReviveAnimationComplete runs.
	/// </summary>
	public bool isPlayingReviveAnim;
	
	//MOBA
	public UISprite 	HPBg;
	public UILabel 		LabelHP;
	
	public Games.LogicObject.BattleCard Owner
	{
		set{mOwner = value;}
	}
	
	public enum TweenState
    {
		NONE,
		SHOW,
        DISAPPEAR
    }
	
	/// <summary>
	/// Records whether the last tween started was a fade-in or a fade-out, so OnTweenFinished knows
	/// what to follow up with.
	/// </summary>
	private TweenState mTweenState;
	
	// Use this for initialization
	void Start ()
	{
		// Scene objects are looked up by name once, so they must exist when this card starts; a
		// missing one is only logged.
		battleTopUI = GameObject.Find("BattleInfo");
		
		if (battleTopUI == null)
		{
			Debug.LogError("Can't find BattleInfo !");
			
		}
		
		GameObject battleLogicGo = GameObject.Find("BattleLogic");
		
		if (battleLogicGo == null)
		{
			Debug.LogError("Cant find BattleLogic");
		}
		
		mBattleMovie = battleLogicGo.GetComponent<BattleMovieController>();
		
		battleBg = GameObject.Find("Scenarios");
		
		if(battleBg == null)
		{
			Debug.LogError("Cant find Scenarios");
		}
		
		// Death, tomb and revive visuals start hidden and are switched on only by the death and
		// revive flows below.
		deadEffect.gameObject.SetActive(false);
		tomb.gameObject.SetActive(false);
		revive.SetActive(false);
		// Clicks on the card itself go to OnCardClicked, which handles the revive offer.
		UIEventListener.Get(this.gameObject).onClick +=OnCardClicked;
		
		// Without an owner the name label keeps its text; with one it is cleared.
		if(mOwner == null)
		{
			return;
		}
		
		cardName.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Restarts a one-second fade from transparent to opaque on all six widgets; Reset rewinds each
	/// tween before from and to are set.
	/// </summary>
	public void Show()
	{
		mTweenState = TweenState.SHOW;
		
		TweenAlpha tweenAlpha = cardIcon.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 0;
		tweenAlpha.to = 1;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = cardFrame.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 0;
		tweenAlpha.to = 1;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = category.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 0;
		tweenAlpha.to = 1;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = catFrame.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 0;
		tweenAlpha.to = 1;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = HPBg.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 0;
		tweenAlpha.to = 1;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = LabelHP.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 0;
		tweenAlpha.to = 1;
		tweenAlpha.duration = 1f;
		
	}
	
	/// <summary>
	/// Mirrors Show, fading the widgets from opaque to transparent over one second, then starts the
	/// dead effect; the state set first lets OnTweenFinished choose the post-death step.
	/// </summary>
	public void Disappear()
	{
		mTweenState = TweenState.DISAPPEAR;

		TweenAlpha tweenAlpha = cardIcon.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = cardFrame.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = category.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = catFrame.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = catFrame.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = HPBg.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		tweenAlpha = LabelHP.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 1f;
		
		ShowdeadEffect();
	}
	
	/// <summary>
	/// Rewinds and runs the dead effect's position and alpha tweens with whatever from and to
	/// values those components already hold.
	/// </summary>
	public void ShowdeadEffect()
	{
		deadEffect.gameObject.SetActive(true);
		TweenPosition tweenPos = deadEffect.GetComponent<TweenPosition>();
		tweenPos.enabled = true;
		tweenPos.Reset();
		TweenAlpha tweenAlpha = deadEffect.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.Reset();
	}

	/// <summary>
	/// A fade-in needs no follow-up; after a fade-out the dead effect is hidden, then the owner's
	/// camp decides between a tomb and a drop.
	/// </summary>
	public void OnTweenFinished()
	{
		switch(mTweenState)
		{
		case TweenState.DISAPPEAR:
			deadEffect.gameObject.SetActive(false);
			
			if(mOwner.camp == CAMP.SELF)
			{
				ShowTomb();
			}
			else
			{
				//被击败 生成奖励物品
				ShowBox();
			}
			break;
		}
	}
	
	public void OnDead()
	{
		Disappear();
	}
	
	/// <summary>
	/// The tomb replaces the revive marker, so only one of the two shows.
	/// </summary>
	public void ShowTomb()
	{
		revive.SetActive(false);
		tomb.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Spawns the defeated card's reward under the same parent at the card's local position,
	/// picking the prefab by drop type; a null drop bag, or any other type, spawns nothing.
	/// </summary>
	public void ShowBox()
	{
		if(mOwner.dropBag == null)
		{
			return;
		}
			
		if(mOwner.dropBag.type == DropType.CARD)
		{
			mBox = Instantiate(cardBox) as GameObject;
			
			// Card and item boxes share a layout with a CardBack child; only the back sprite name
			// and the DropBox style differ.
			mBox.transform.FindChild("CardBack").GetComponent<UISprite>().spriteName = "renwuka";

			mBox.transform.parent = this.gameObject.transform.parent;
			mBox.transform.localPosition = this.gameObject.transform.localPosition;
			mBox.transform.localScale = Vector3.one;
			mBox.GetComponent<DropBox>().CurBoxStyle = DropBox.BoxStyle.Card;
			
			mBox.GetComponent<Animation>().Play();
			
			// Every sound in this class is played with the player's acceleration value.
			SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.dropitem.ToString(),false,0,Games.CharacterLogic.Obj_MyselfPlayer.GetMe().acceleration);
		}
		else if(mOwner.dropBag.type == DropType.TIEM)
		{
			mBox = Instantiate(itemBox) as GameObject;
			
			mBox.transform.FindChild("CardBack").GetComponent<UISprite>().spriteName = "zhuangbeika";
			
			mBox.transform.parent = this.gameObject.transform.parent;
			mBox.transform.localPosition = this.gameObject.transform.localPosition;
			mBox.transform.localScale = Vector3.one;
			mBox.GetComponent<DropBox>().CurBoxStyle = DropBox.BoxStyle.Item;
			
			mBox.GetComponent<Animation>().Play();
			
			SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.dropitem.ToString(),false,0,Games.CharacterLogic.Obj_MyselfPlayer.GetMe().acceleration);	
		}
		else if(mOwner.dropBag.type == DropType.MONEY)
		{
			mBox = Instantiate(dropMoney) as GameObject;
			mBox.transform.parent = this.gameObject.transform.parent;
			mBox.transform.localPosition = this.gameObject.transform.localPosition;
			mBox.transform.localScale = Vector3.one;

			mBox.GetComponent<Animation>().Play();
			
			// Coin drops carry the bag's value, get no DropBox style and use the coin sound
			// instead.
			mBox.GetComponent<DropMoney>().Money = mOwner.dropBag.val;
			
			SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.dropcoin.ToString(),false,0,Games.CharacterLogic.Obj_MyselfPlayer.GetMe().acceleration);
		}
	
	}
	
	private void ShowAngle()
	{
		revive.SetActive(true);
		tomb.gameObject.SetActive(false);
		Show();
	}
	
	/// <summary>
	/// A dead card swaps its tomb for the revive marker, enables the revive tween and prompt text,
	/// and fades back in; living cards are left unchanged.
	/// </summary>
	public void OnWaitingCmd()
	{
		if(mOwner.cardState == BattleCard.CardState.DEAD)
		{
			tomb.gameObject.SetActive(false);
			revive.SetActive(true);
			
			reviveDead.gameObject.SetActive(true);
			
			//revive comes
			TweenAlpha tweenAlpha = reviveDead.gameObject.GetComponent<TweenAlpha>();
			tweenAlpha.enabled = true;
			
			reviveWord.gameObject.SetActive(true);
			
			Show();
		}
	}
	
	/// <summary>
	/// A dead card keeps its revive marker without the prompt text; a living card hides both
	/// markers and plays a forward clip chosen by its slot.
	/// </summary>
	public void OnMoveForawrd()
	{
		if(mOwner.cardState == BattleCard.CardState.DEAD)
		{
			tomb.gameObject.SetActive(false);
			revive.SetActive(true);
			
			reviveDead.gameObject.SetActive(true);
			reviveWord.gameObject.SetActive(false);
		}
		else
		{
			tomb.gameObject.SetActive(false);
			revive.SetActive(false);
			
			// The slot index modulo 3 picks the clip: slot 4 gives 1 and plays
			// AliveHeroSpecialForward, slot 6 gives 0 and plays AliveHeroForward.
			if(this.gameObject.transform.parent.GetComponent<BattleSlot>().slotindex%3 == 0)
			{
				this.gameObject.GetComponent<Animation>().Play("AliveHeroForward");
			}
			else if(this.gameObject.transform.parent.GetComponent<BattleSlot>().slotindex%3 == 1)
			{
				this.gameObject.GetComponent<Animation>().Play("AliveHeroSpecialForward");
			}
			else if (this.gameObject.transform.parent.GetComponent<BattleSlot>().slotindex%3 == 2)
			{
				this.gameObject.GetComponent<Animation>().Play("AliveHeroForwardDelay");
			}
		}
	}

	/// <summary>
	/// These three callbacks only forward to the background: fast when flight starts, slow when it
	/// ends, stopped when movement ends.
	/// </summary>
	public void OnStartFly()
	{
		battleBg.GetComponent<BattleScenario>().MoveFast();
	}

	public void OnFlyEnd()
	{
		battleBg.GetComponent<BattleScenario>().MoveSlow();
	}

	public void OnMoveEnd()
	{
		battleBg.GetComponent<BattleScenario>().Stop();
	}

	//当在等待命令进行复活操作时
	public void OnCardClicked(GameObject go)
	{
		// A click right after a drag is swallowed once, clearing the flag so the next real click
		// goes through.
		if(this.gameObject.GetComponent<DraggableCard>().isDraged)
		{
			this.gameObject.GetComponent<DraggableCard>().isDraged = false;
			return;
		}
		
		if(FSMManager.Instance.getCurStateID != StateID.WAITINGCMD_STATE)
		{
			return;
		}
		
		if(mOwner.cardState != BattleCard.CardState.DEAD)
		{
			return;
		}
		
		// The card's ID must match one of the player's own troop members; other cards never reach
		// the prompt.
		bool is_in_team = false;
		
		foreach(Games.LogicObject.TroopMember  member in Games.CharacterLogic.Obj_MyselfPlayer.GetMe().battleData.troopData.selfMembers)
		{
			if(mOwner.cardID == member.cardID)
			{
				is_in_team = true;
				break;
			}
		}
		
		if(!is_in_team)
			return;
		
		Debug.Log("~~~~~~~~~~~~~~~~~~~~~Relife Card ID = " + mOwner.cardID);
		// Message 135 shows the player's money and the revive cost, (reviveCount + 1) * 1000; a
		// player who has revived twice is asked for 3000.
		TipsManager.showMessageByID(135, Games.CharacterLogic.Obj_MyselfPlayer.GetMe().money.ToString(),((Games.CharacterLogic.Obj_MyselfPlayer.GetMe().reviveCount+1) * 1000).ToString());
		// Removing before adding keeps one subscription on the shared yes button even when the
		// card is clicked several times.
		UIEventListener.Get(TipsManager.buttonYes).onClick 	-= 	ReviveComfirmHandler;
		UIEventListener.Get(TipsManager.buttonYes).onClick 	+= 	ReviveComfirmHandler;
	}
	
	private void ReviveComfirmHandler(GameObject obj)
	{
		// Unsubscribing first stops the shared yes button from reviving this card again on a later
		// prompt.
		UIEventListener.Get(obj).onClick 	-= 	ReviveComfirmHandler;
		
		// Recomputed with the prompt's formula, so it matches what was shown unless reviveCount
		// changed in between.
		int reviveCost = (Games.CharacterLogic.Obj_MyselfPlayer.GetMe().reviveCount+1) * 1000;
		
		//if the player still have money
		if(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().money >= reviveCost)
		{
			// Money equal to the cost is enough; the raised count makes the next revive cost 1000
			// more.
			mOwner.OnRevive();
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().reviveCount++;
			Games.CharacterLogic.Obj_MyselfPlayer.GetMe().money -= reviveCost;
			
			ShowReviveAnimation();
		}
		else
		{
			//else pop up a dialog of rechage
			comfirmDialog.SetActive(true);
			// Nothing is spent; a short-of-money dialog is shown instead.
			comfirmDialog.GetComponent<ComfirmDialog>().ShowDialog(ComfirmDialog.MONEY_SHORT_MESSAGE);
		}
	}
	
	/// <summary>
	/// Shows the revive animation.
	/// </summary>
	public void ShowReviveAnimation()
	{
		isPlayingReviveAnim = true;
		tk2dAnimatedSprite reviveAni = Resources.Load("Battle/ReviveAnimation", typeof(tk2dAnimatedSprite)) as tk2dAnimatedSprite;
		tk2dAnimatedSprite ani = Instantiate(reviveAni) as tk2dAnimatedSprite;
			
		if(ani == null)
		{
			Debug.LogError("Can't find Battle/ReviveAnimation");
			return;
		}
		
		ani.transform.parent = this.gameObject.transform.parent;
		// The animation is placed offset by (0, 20, -100) from the card, under the same parent.
		ani.transform.localPosition = this.transform.localPosition + new Vector3(0,20,-100);
		ani.transform.localScale = Vector3.one;
		
		// The owner is reset only when this animation completes, not here.
		ani.animationCompleteDelegate += OnReviveAnimationComplete;
        ani.Play();
 		
		reviveAni = null;
		
		SoundManager.Instance.PlayEffectSound(SoundResource.SoundRes.battle_revive.ToString(),false,0,Games.CharacterLogic.Obj_MyselfPlayer.GetMe().acceleration);
	}
	
	/// <summary>
	/// Clears the flag, hides the revive marker, destroys the spawned animation, resets the owner,
	/// then asks Unity to unload assets no longer referenced.
	/// </summary>
	void OnReviveAnimationComplete(tk2dAnimatedSprite sprite,int clipId)
	{
		isPlayingReviveAnim = false;
		
		revive.SetActive(false);
		
		Destroy(sprite.gameObject);
		
		mOwner.Reset();
		
		Resources.UnloadUnusedAssets ();
	}
	
	void OnDestroy()
	{}
	
}
