using UnityEngine;


public class BattleLogic : MonoBehaviour
{

    public BattleLogic()
    {
    }

    private void Awake()
    {
    }
    
    // Use this for initialization
    private void Start()
    {
        // Removes the account manager when battle starts; GameObject.Find sees only active
        // objects, so an inactive one survives.
        GameObject obj = GameObject.Find("PlayerAccountManager");
        if (obj != null)
        {
            Destroy(obj);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// 进入战斗。
    /// </summary>
    private void RunBattle()
    {
        
    }

    private void OnReturnMainUI()
    {
        GameManager.Instance.LoadLevel("MainScene");
    }

    private void OnDisable()
    {
    }
}
