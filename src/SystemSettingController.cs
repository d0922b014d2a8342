/*
 * Drives a settings panel. Awake reads the "Music" and "Sound" PlayerPrefs ints and sets each
 * open/close button pair so that only the button that would change the state takes clicks, with
 * the current choice's label colored. The toggle handlers apply the change to the SoundManager
 * object, save the new value and reapply the same button state. Other handlers count clicks with
 * PlayerPrefsX.StatisticsIncrease and forward requests to MainUILogic by SendMessage, so they rely
 * on mainLogic having been found in Awake. Logging out clears the session and the player's cached
 * selections before loading the login scene, and binding an account subscribes to a completion
 * event that OnDestroy removes.
 */
using UnityEngine;
using card.net;
using Games.LogicObject;
using Games.CharacterLogic;
using card.PlayerAccount;

public class SystemSettingController : MonoBehaviour {
    const string raidrul = "http://wap.baidu.com";

    /// <summary>
    /// Found by object name in Awake, and every SendMessage handler below uses it.
    /// </summary>
    private MainUILogic mainLogic;
    public GameObject MusicOpenBtn;			//音乐(开)
    public GameObject MusicCloseBtn;		//音乐(关)
    public GameObject SoundOpenBtn;			//音效(开)
    public GameObject SoundCloseBtn;		//音效(关)

    /// <summary>
    /// Looked up once in Awake; each toggle handler fetches its SoundManager component on every
    /// click.
    /// </summary>
    private GameObject soundManager;
    public GameObject[] buttonSet;

    void Awake() {
        mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
        soundManager = GameObject.Find("SoundManager");

        // A stored 0 means off, and it is also what GetInt returns for a key never set. In that
        // case only the Open button is clickable and the Close label is red. Any other value means
        // on: only Close is clickable and the Open label is yellow.
        if (PlayerPrefs.GetInt("Music") == 0) {
            MusicOpenBtn.collider.enabled = true;
            MusicCloseBtn.collider.enabled = false;
            MusicOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
            MusicCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.red;
        } else {
            MusicOpenBtn.collider.enabled = false;
            MusicCloseBtn.collider.enabled = true;
            MusicOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.yellow;
            MusicCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
        }
        if (PlayerPrefs.GetInt("Sound") == 0) {
            SoundOpenBtn.collider.enabled = true;
            SoundCloseBtn.collider.enabled = false;
            SoundOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
            SoundCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.red;
        } else {
            SoundOpenBtn.collider.enabled = false;
            SoundCloseBtn.collider.enabled = true;
            SoundOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.yellow;
            SoundCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
        }

        // buttonSet needs at least six entries. Index 5 is shown only on PLATFORM_ALIPAY and
        // hidden on every other platform.
        if (PlatfomDefine.Instance().mPlatform != PlatfomDefine.PlatformType.PLATFORM_ALIPAY) {
            buttonSet[5].SetActive(false);
        } else {
            buttonSet[5].SetActive(true);
        }
    }

    void OnEnable() {

    }

    void Start() {

    }

    void Update() {
    }

    //系统设置
    public void OnSystemSet() {
        // Builds the counter key "Btn57".
        PlayerPrefsX.StatisticsIncrease("Btn" + 57.ToString());
        mainLogic.SendMessage("OnSystemSet");
    }
    //登出游戏
    public void OnReturnToLoginClick() {
        // Clears the session first. Then it resets the upgrade, evolution and strengthen
        // selections, giving fresh empty arrays of 6 and 5 slots, and calls ReleaseMe. After that
        // it ends any guide timing and finally loads LoginScene.
        HTTPClientAPI.cleanSessionId();
        Obj_MyselfPlayer.GetMe().updateHeroItem = null;
        Obj_MyselfPlayer.GetMe().updateMaterialItems = new UserCardItem[6];

        Obj_MyselfPlayer.GetMe().evolutionHeroItem = null;
        Obj_MyselfPlayer.GetMe().evolutionMaterialItems = new UserCardItem[5];
        Obj_MyselfPlayer.GetMe().strengthenHeroItem = null;
        Obj_MyselfPlayer.ReleaseMe();
        GuideManager.Instance.guideTimeOut();
        GameManager.Instance.LoadLevel("LoginScene");
    }
    //攻略
    public void OnStrategyClick() {
        PlayerPrefsX.StatisticsIncrease("Btn" + 55.ToString());
        TipsManager.showMessageByID(18);
    }
    //昵称修改
    public void OnModifyNameClick() {
        mainLogic.SendMessage("OnModifyNameClick");
    }
    //登录或绑定账户
    public void OnLoginOrBindClick() {
        //玩家账户操作
        PlayerAccountManager.Instance().Init();
        Obj_MyselfPlayer.GetMe().isPurchase = false;

        // An empty or null AccountName means no account is bound yet, so this opens the binding UI
        // and waits for bindComplete. Otherwise it reports success straight away.
        if (string.IsNullOrEmpty(PlayerAccountManager.Instance().AccountName)) {
            mainLogic.SendMessage("OnBindAccount");
            // Removing the handler before adding it keeps repeated clicks from subscribing
            // OnBindComplete more than once.
            PlayerAccountManager.Instance().bindComplete -= new PlayerAccountManager.BindComplete(OnBindComplete);
            PlayerAccountManager.Instance().bindComplete += new PlayerAccountManager.BindComplete(OnBindComplete);
        } else {
            mainLogic.SendMessage("OnBindSuccess");
        }


    }
    void OnBindComplete() {
        // Reports success only if a name is now set, so a bind that ends without one leaves the
        // panel as it is.
        if (!string.IsNullOrEmpty(PlayerAccountManager.Instance().AccountName)) {
            mainLogic.SendMessage("OnBindSuccess");
        }
    }
    void OnDestroy() {
        // Detaches from the singleton's event so it stops calling into this destroyed component.
        PlayerAccountManager.Instance().bindComplete -= new PlayerAccountManager.BindComplete(OnBindComplete);
    }
    //公告
    public void OnNoticeClick() {
        PlayerPrefsX.StatisticsIncrease("Btn" + 56.ToString());
        Notice.ShowNotice(this.gameObject);
    }
    //活动码兑换
    public void OnActiveCodeClick() {
        ActiveCodePanel.ShowPanel(this.gameObject);
    }
    //返回主界面
    public void ReturnMain() {
        mainLogic.SendMessage("OnMainClick");
    }
    //意见反馈   
    private void OnFeedBack() {
    }
    //打开音乐按钮
    private void OnMusicOpenedClick() {
        // Applies the change to the player, saves 1, then mirrors the "on" state that Awake sets
        // up for a stored nonzero value.
        soundManager.GetComponent<SoundManager>().SetMusic(true);
        PlayerPrefs.SetInt("Music", 1);

        MusicOpenBtn.collider.enabled = false;
        MusicCloseBtn.collider.enabled = true;
        MusicOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.yellow;
        MusicCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;

    }
    //关闭音乐按钮
    private void OnMusicClosedClick() {
        // Saves 0 and restores the "off" layout, so the next Awake shows the same state.
        soundManager.GetComponent<SoundManager>().SetMusic(false);
        PlayerPrefs.SetInt("Music", 0);

        MusicOpenBtn.collider.enabled = true;
        MusicCloseBtn.collider.enabled = false;
        MusicOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
        MusicCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.red;

    }
    //打开音效
    private void OnSoundOpenedClick() {
        // Does the same as the music handler but for sound effects, under the "Sound" key.
        soundManager.GetComponent<SoundManager>().SetSound(true);
        PlayerPrefs.SetInt("Sound", 1);

        SoundOpenBtn.collider.enabled = false;
        SoundCloseBtn.collider.enabled = true;
        SoundOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.yellow;
        SoundCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;

    }
    //关闭音效
    private void OnSoundClosedClick() {
        // Turns sound effects off and stores 0 under "Sound".
        soundManager.GetComponent<SoundManager>().SetSound(false);
        PlayerPrefs.SetInt("Sound", 0);

        SoundOpenBtn.collider.enabled = true;
        SoundCloseBtn.collider.enabled = false;
        SoundOpenBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
        SoundCloseBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.red;
    }
    //全图鉴
    private void OnAllHead() {
        // Requests the card set list. OpenAllHead runs with the request's success flag.
        NetworkSender.Instance().AskCardSetList(OpenAllHead);
    }

    void OpenAllHead(bool isSucceed) {
        if (isSucceed) {
            // Finds MainUILogic again if the field is null when the callback runs. A failed
            // request shows nothing.
            if (mainLogic == null) {
                mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
            }
            mainLogic.SendMessage("ShowAllPictureController");
        }
    }


}
