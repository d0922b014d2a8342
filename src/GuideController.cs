/*
 * Plays the full-screen opening movie with hidden controls, then goes straight into the guide
 * battle. It loads that battle's data, builds dungeon collection 16, selects its first dungeon,
 * marks the battle as a guide battle and loads BattleScene.
 */
using UnityEngine;
using game.message;
using Games.CharacterLogic;
public class GuideController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Handheld.PlayFullScreenMovie("opening.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        OnSkipClick();
    }
	// Update is called once per frame
	void Update () {
		
	}

    private void OnSkipClick()
    {
        FirstBattle();
    }

	public void FirstBattle(){
		SCBattleData battleData = ResourceManager.Instance.LoadGuideBattle ();
		Obj_MyselfPlayer.GetMe().SetBattleData(battleData);
		Obj_MyselfPlayer.GetMe().curDungeonCollection = new Games.LogicObject.DungeonCollection(16);
		Obj_MyselfPlayer.GetMe ().curDungeon = Obj_MyselfPlayer.GetMe().curDungeonCollection.Dungeons [0];
		Obj_MyselfPlayer.GetMe().isGuideBattle = true;
		GameManager.Instance.LoadLevel ("BattleScene");
	}
}
