/*
 * Switches a panel between its LevelUp and Evolution child pages and slides the panel in with its
 * TweenTransform.
 */
using UnityEngine;
using Games.LogicObject;
using Games.CharacterLogic;

public class LevelUpAndEvolutionController : MonoBehaviour {

    public GameObject LevelUpAndEvolutionPanel;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Children are looked up by name on each call. If LevelUp is already shown this returns early;
    /// otherwise LevelUp is shown and Evolution hidden.
    /// </summary>
    public void ShowLevelUpModule() {
        GameObject levelup = LevelUpAndEvolutionPanel.transform.FindChild("LevelUp").gameObject;
        GameObject evolution = LevelUpAndEvolutionPanel.transform.FindChild("Evolution").gameObject;
        if (levelup.activeSelf) {
            return;
        }
        levelup.SetActive(true);
        if (evolution.activeSelf == false) {
            return;
        }
        evolution.SetActive(false);
    }

    /// <summary>
    /// Mirror of ShowLevelUpModule with the two pages swapped.
    /// </summary>
    public void ShowEvolutionModule() {
        GameObject levelup = LevelUpAndEvolutionPanel.transform.FindChild("LevelUp").gameObject;
        GameObject evolution = LevelUpAndEvolutionPanel.transform.FindChild("Evolution").gameObject;
        if (evolution.activeSelf) {
            return;
        }
        evolution.SetActive(true);
        if (levelup.activeSelf == false) {
            return;
        }
        levelup.SetActive(false);

    }

    /// <summary>
    /// The panel is activated before the tween plays, so the forward tween runs on an active
    /// object.
    /// </summary>
    public void BeginMoveInLevelUpAndEvolution() {
        LevelUpAndEvolutionPanel.SetActive(true);
        TweenTransform tween = LevelUpAndEvolutionPanel.GetComponent<TweenTransform>();
        tween.Play(true);
    }
}
