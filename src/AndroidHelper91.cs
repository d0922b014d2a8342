/*
 * Connects the Unity game to the Android activity that hosts it. Each helper gets
 * UnityPlayer.currentActivity through JNI and calls one named Java method, passing numbers as
 * strings. Results come back as string codes in the Finish* methods and PayResultDiamond, which
 * parse them and compare against the integer table below. Login state is cached in
 * PlatfomDefine.mIsLogin91, and the account UIN and name in PlayerAccountManager. A purchase runs
 * from PayDiamond to PayResultDiamond, then to server verification and a user-info refresh that
 * closes the PaymentController. Update polls each frame for back and home keys, toolbar visibility
 * and a shop timeout.
 */
using UnityEngine;
using Games.CharacterLogic;
using card;
using card.PlayerAccount;
using card.net;
using GCGame.Table;

public class AndroidHelper91 : MonoBehaviour {
    /// <summary>
    /// Result codes the activity reports as strings. They are mutable static fields, not constants,
    /// so they can't be switch labels and are tested with if/else chains. Only SUCCESS, LOGIN_FAIL,
    /// CANCEL, PAY_FAILURE and PAY_CANCEL are compared in this class.
    /// </summary>
    public static int ND_COM_PLATFORM_SUCCESS       = 0;                 // 操作成功
    public static int ND_COM_PLATFORM_ERROR_UNKNOWN = -1;                   // 操作失败
    public static int ND_COM_PLATFORM_ERROR_NETWORK_FAIL = -2;              // 网络连接失败
    public static int ND_COM_PLATFORM_ERROR_PACKAGE_INVALID = -3;           // 验证请求结果（返回sign验证出错）
    public static int ND_COM_PLATFORM_ERROR_SESSIONID_INVALID = -4;         // sessionid不存在或已过期
    public static int ND_COM_PLATFORM_ERROR_PARAM = -5;                     // 参数传入错误
    public static int ND_COM_PLATFORM_ERROR_CLIENT_APP_ID_INVALID = -6;     // AppID参数不存在或者参数类型错误
    public static int ND_COM_PLATFORM_ERROR_NETWORK_ERROR = -7;             // 请求网络错误
    public static int ND_COM_PLATFORM_ERROR_APP_KEY_INVALID = -8;           // AppKey参数不存在或者参数类型错误
    public static int ND_COM_PLATFORM_ERROR_NO_SIM = -9;                    // 未取到SIM卡信息
    public static int ND_COM_PLATFORM_ERROR_SERVER_RETURN_ERROR = -10;      // 服务器返回信息错误
    public static int ND_COM_PLATFORM_ERROR_HAS_NOT_LOGIN = -11;            // 未登录
    public static int ND_COM_PLATFORM_ERROR_CANCEL = -12;                   // 操作被取消
    public static int ND_COM_PLATFORM_ERROR_UNCHECK = -13;                  // 未验证（如未验证实名信息）
    public static int ND_COM_PLATFORM_ERROR_UNPERMISSTION = -15;            // 无权限操作（如未登录情况下使用账号信息操作）
    
    public static int ND_COM_GUEST_OFFICIAL_SUCCESS = -31;

    public static int ND_COM_PLATFORM_ERROR_USER_SWITCH_ACCOUNT = -50;      // 用户账号切换
    public static int ND_COM_PLATFORM_ERROR_USER_RESTART = -51;             // 用户选择重启游戏

    public static int ND_COM_PLATFORM_ERROR_ACCOUNT_INVALID = -100;             // 账号名验证失败（含下列情况：账号错误、验证码错误、账号同游戏帐号不匹配）
    public static int ND_COM_PLATFORM_ERROR_PASSWORD_INVALID = -101;            // 密码验证失败
    public static int ND_COM_PLATFORM_ERROR_LOGIN_FAIL = -102;                  // 登陆失败
    public static int ND_COM_PLATFORM_ERROR_ACCOUNT_NOT_EXIST = -103;           // 帐号不存在
    public static int ND_COM_PLATFORM_ERROR_ACCOUNT_PASSWORD_ERROR = -104;      // 帐号或密码错误
    public static int ND_COM_PLATFORM_ERROR_TOO_MUCH_ACCOUNT_REGISTED = -105;   // 注册账号数目达到上限
    public static int ND_COM_PLATFORM_ERROR_REGIST_FAIL = -106;                 // 注册失败
    public static int ND_COM_PLATFORM_ERROR_ACCOUNT_HAS_EXIST = -107;           // 帐号已存在
    public static int ND_COM_PLATFORM_ERROR_VERIFY_ACCOUNT_FAIL = -108;         // 请求服务器验证失败（同服务器连接正常情况下发生）
    public static int ND_COM_PLATFORM_ERROR_PARAMETER_INVALID = -109;           // 参数错误
    public static int ND_COM_PLATFORM_ERROR_IGNORE_UPLOAD = -110;               // 不需要做数据上报（如将90006/90007上报为登录类型时发生）
    public static int ND_COM_PLATFORM_ERROR_PARAMETER_INVALID_ACCOUNT = -113;   // 该用户账户操作get_tokenkey之后不能执行其他操作
    public static int ND_COM_PLATFORM_ERROR_PARAMETER_TOKEN_INVALID = -114;     // token_key参数无效

    public static int ND_COM_PLATFORM_ERROR_NICKNAME_INVALID = -201;        // 昵称验证失败

    public static int ND_COM_PLATFORM_ERROR_NEW_PASSWORD_INVALID = -301;    // 新密码验证失败
    public static int ND_COM_PLATFORM_ERROR_OLD_PASSWORD_INVALID = -302;    // 旧密码验证失败
    public static int ND_COM_PLATFORM_ERROR_OLD_PASSWORD_ERROR = -303;      // 旧密码不匹配

    public static int ND_COM_PLATFORM_ERROR_HAS_SET_PHONE_NUM = -401;       // 已设置过手机号码，不能重复设置
    public static int ND_COM_PLATFORM_ERROR_PHONE_HAS_REGISTED = -402;      // 手机号码已被其他帐号注册
    public static int ND_COM_PLATFORM_ERROR_PHONE_SEND_REPEATED = -403;     // 手机发送短信次数过多，请稍候重试
    public static int ND_COM_PLATFORM_ERROR_PHONE_VERIFY_CODE_INVALID = -404;   // 手机验证码不匹配

    public static int ND_COM_PLATFORM_ERROR_TRUE_NAME_INVALID = -501;       // 真实姓名验证失败

    public static int ND_COM_PLATFORM_ERROR_EMOTION_LENGTH_TOO_LONG = -601;     // 心情长度太长，不合法
    public static int ND_COM_PLATFORM_ERROR_EMOTION_CONTENT_INVALID = -602;     // 心情内容不合法

    public static int ND_COM_PLATFORM_ERROR_PERMISSION_NOT_ENOUGH = -701;       // 权限不够

    public static int ND_COM_PLATFORM_ERROR_IMAGE_SIZE_TOO_LARGE = -801;        // 图片尺寸过大
    public static int ND_COM_PLATFORM_ERROR_IMAGE_DATA_INVALID = -802;          // 图片数据无效

    public static int ND_COM_PLATFORM_ERROR_PHOTO_NOT_CHANGED = -1001;          // 骗跑图标未改变
    public static int ND_COM_PLATFORM_ERROR_NO_CUSTOM_PHOTO = -1002;            // 没有自定义骗跑图标

    public static int ND_COM_PLATFORM_ERROR_APP_NOT_EXIST = -2001;          // 应用不存在
    public static int ND_COM_PLATFORM_ERROR_ICON_NOT_CHANGED = -2002;       // 图标没有改变
    public static int ND_COM_PLATFORM_ERROR_NO_CUSTOM_APP_ICON = -2003;     // 没有自定义icon
    public static int ND_COM_PLATFORM_ERROR_ICON_NO_EXIST = -2004;          // 上传的图标不存在

    public static int ND_COM_PLATFORM_ERROR_PAY_PASSWORD_ERROR = -3001;     // 支付密码错误
    public static int ND_COM_PLATFORM_ERROR_PAY_ACCOUNT_NOT_ACTIVED = -3002;    // 账号没有绑定支付账号
    public static int ND_COM_PLATFORM_ERROR_PAY_PASSWORD_NOT_SET = -3003;   // 账户没有设置支付密码

    public static int ND_COM_PLATFORM_ERROR_PAY_PASSWORD_NOT_VERIFY = -4001;    // 支付密码验证失败
    public static int ND_COM_PLATFORM_ERROR_BALANCE_NOT_ENOUGH = -4002;     // 账户余额不足
    public static int ND_COM_PLATFORM_ERROR_ORDER_SERIAL_DUPLICATE = -4003; // 订单号重复
    public static int ND_COM_PLATFORM_ERROR_PAY_REQUEST_SUBMITTED = -4004;  // 已有支付申请提交

    public static int ND_COM_PLATFORM_ERROR_PAGE_REQUIRED_NOT_VALID = -5001;    // 页数不合法

    public static int ND_COM_PLATFORM_ERROR_RECHARGE_MONEY_INVALID = -6001;     // 充值银币数量无效
    public static int ND_COM_PLATFORM_ERROR_SMS_RECHARGE_ACCOUNT_INVALID = -6002;   // 短信充值91账号错误
    public static int ND_COM_PLATFORM_ERROR_NO_PHONE_NUM = -6003;               // 没有设置手机号码
    public static int ND_COM_PLATFORM_ERROR_PAY_ASYN_SMS_SENT = -6004;          // 短信已发送，支付结果将异步通知

    public static int ND_COM_PLATFORM_ERROR_RECHARGE_CARD_NUMBER_ERROR = -7001;     // 充值卡卡号错误
    public static int ND_COM_PLATFORM_ERROR_RECHARGE_CARD_PASSWORD_ERROR = -7002;   // 充值卡密码错误
    public static int ND_COM_PLATFORM_ERROR_RECHARGE_CARD_TYPE_NOT_SUPPORT = -7003; // 充值卡类型不支持

    public static int ND_COM_PLATFORM_ERROR_USER_NOT_EXIST = -10011;        // 用户不存在
    public static int ND_COM_PLATFORM_ERROR_FRIEND_NOT_EXIST = -10012;      // 好友不存在

    public static int ND_COM_PLATFORM_ERROR_ALREADY_BE_YOUR_FRIEND = -11002;    // 对方已是好友关系
    public static int ND_COM_PLATFORM_ERROR_NOTE_LENGTH_INVALID = -11003;       // 备注长度无效
    public static int ND_COM_PLATFORM_ERROR_ARRIVE_MAX_FRIEND_NUM = -11004;     // 好友数已达上限

    public static int ND_COM_PLATFORM_ERROR_APP_ID_INVALID = -13001;        // 游戏ID无效
    public static int ND_COM_PLATFORM_ERROR_ACTIVITY_TYPE_INVALID = -13002; // 活动类型无效

    public static int ND_COM_PLATFORM_ERROR_MSG_NOT_EXIST = -14001;     // 信息不存在

    public static int ND_COM_PLATFORM_ERROR_CONTENT_LENGTH_INVALID = -15001;    // 消息长度无效
    public static int ND_COM_PLATFORM_ERROR_NOT_ALLOWED_TO_SEND_MSG = -15002;   // 您不允许给他发一般消息
    public static int ND_COM_PLATFORM_ERROR_CAN_NOT_SEND_MSG_TO_SELF = -15003;  // 不能给自己发消息
    public static int ND_COM_PLATFORM_ERROR_CLIENT_TAG = -16001;                    // ClientTag无效
    public static int ND_COM_PLATFORM_ERROR_INVALID_COMMAND_TAG = -16002;           // Command Tag无效
    public static int ND_COM_PLATFORM_ERROR_INVALID_CONTENT_TAG = -16003;           // Content Tag无效
    public static int ND_COM_PLATFORM_ERROR_CUSTOM_TAG_ARG_NOT_ENOUGH = -16004;     // Custom Tag Arg不够
    public static int ND_COM_PLATFORM_ERROR_CUSTOM_TAG_ARG_NOT_INVALID = -16005;    // Custom Tag Arg无效

    public static int ND_COM_PLATFORM_ERROR_FEEDBACK_ID_INVALID = -17001;       // 反馈id无效
    public static int ND_COM_PLATFORM_ERROR_TOO_MUCH_ACCOUNT_LOGINED = -17002;

    public static int ND_COM_PLATFORM_ERROR_TEMPLATE_ID_INVALID = -18001;           // 通知模板不存在
    public static int ND_COM_PLATFORM_ERROR_TEMPLATE_PARAMLIST_ERROR = -18002;      // 通知模板参数数量错误

    public static int ND_COM_PLATFORM_ERROR_PAY_FAILURE = -18003;                   //支付失败
    public static int ND_COM_PLATFORM_ERROR_PAY_CANCEL = -18004;                    // 购买取消

    public static int ND_COM_PLATFORM_ERROR_LEADER_BOARD_NO_EXIST = -19001;         // 无此排行榜
    public static int ND_COM_PLATFORM_ERROR_USER_LEADER_BOARD_NO_EXIST = -19002;    // 用户没有排行榜记录
    public static int ND_COM_PLATFORM_ERROR_NO_PLAYING_FRIEND = -19003;             // 没有玩此游戏的好友
    public static int ND_COM_PLATFORM_ERROR_ACHIEVEMENT_NO_EXIST = -19004;          // 成就不存在
    public static int ND_COM_PLATFORM_ERROR_USER_NO_BIND_3RD_ACCOUNT = -19030;      // 用户没有帮定第三方账户
    public static int ND_COM_PLATFORM_ERROR_CONTENT_SHARE_REPEATED = -19031;        // 分享内容不能重复
    public static int ND_COM_PLATFORM_ERROR_UNEXIST_ORDER = -19032;                 // 订单不存在
    public static int ND_COM_PLATFORM_ERROR_PAY_FOR_ANOTHER_NOT_CURRENT_USER = -19033; // 代为支付不允许给自己支付
    public static int ND_COM_PLATFORM_ERROR_NOT_FRIEND = -19034;                    // 该用户不是代为支付方的好友

    public static int ND_COM_PLATFORM_ERROR_3RD_ACCOUNT_NO_FRIEND = -19040;         // 某第三方账户下无好友
    public static int ND_COM_PLATFORM_ERROR_ALREADY_BIND_3RD_ACCOUNT = -19041;      // 本账户已经绑定了该第三方账户
    public static int ND_COM_PLATFORM_ERROR_3RD_ACCOUNT_HAS_BIND_91ACCOUNT = -19042;    // 该第三方已经绑定了其他账户
    public static int ND_COM_PLATFORM_ERROR_ALREADY_BIND_91ACCOUNT = -19043;            // 该账户已经绑定某第三方账户
    public static int ND_COM_PLATFORM_ERROR_3RD_ACCOUNT_LOGIN_INFO_LOSED = -19044;      // 该第三方账户登陆所需信息不完整
    public static int ND_COM_PLATFORM_ERROR_CANNOT_VERIFY_3RD_ACCOUNT_PASSWORD = -19045;    // 第三方账户校验失败
    public static int ND_COM_PLATFORM_ERROR_3RD_ACCOUNT_BIND_91ACCOUNT_EXECEPTION = -19046; // 第三方账户绑定91账户异常，请稍候再试
    
    public static int ND_COM_PLATFORM_ERROR_INVALID_PRODUCT_CATE = -21001;          // 无效的产品品类
    public static int ND_COM_PLATFORM_ERROR_INVALID_FEE_TYPE = -21002;              // 无效计费方式

    public static int ND_COM_PLATFORM_ERROR_INFO_UNEXISTS = -22001;                 //绑定信息不存在
    public static int ND_COM_PLATFORM_ERROR_CAN_NOT_UNBIND = -22002;               //无法解除绑定
    public static int ND_COM_PLATFORM_ERROR_NOT_MATCH_ACCOUNT = -22003;             //绑定信息不匹配
    
    public static int ND_COM_PLATFORM_ERROR_RESEND = -23001;                        //系统已发送校验码，请勿重复获取
    public static int ND_COM_PLATFORM_ERROR_TIME_OUT = -23002;                      //有效时间30分钟，过期生成失败
    public static int ND_COM_PLATFORM_ERROR_USE_INVIALD = -23003;                   //参数不合法
    public static int ND_COM_PLATFORM_ERROR_GOODS_ID_INVALID = -23004;              //商品id无效

    public static int ND_COM_PLATFORM_ERROR_QUERY_BALANCE_FAIL = -24001;            // 查询余额失败
    public static int ND_COM_PLATFORM_ERROR_REQUEST_SERIAL_FAIL = -24002;           // 获取prepay_id失败
    public static int ND_COM_PLATFORM_ERROR_EXIT_FROM_RECHARGE = -24003;            // 用户在充值页面，按返回键退出
    public static int ND_COM_PLATFORM_ERROR_SDK_VALID = -14;                  // SDK鉴权失败

    public static int ND_COM_PHONENO_INVALID = -25001;          // 输入手机号无效
    public static int ND_COM_REBIND = -25002;                   // 重新绑定（已绑定手机用户，可以重新申请绑定）
    public static int ND_COM_HAS_BIND = -25003;                 // 无法绑定（号码已绑定其它91账户）
    public static int ND_COM_UNBIND_PHONE = -25004;             // 账户未绑定手机
    public static int ND_COM_PHONENO_INCONSISTENT = -25005;     // 手机号不一致
    public static int ND_COM_SMSCODE_ERROR = -25006;            // 短信验证码错误或无效（验证短信验证码返回此状态码， 如短信验证码为空或无效，服务器下发新验证码，提示用户重新输入）
    public static int ND_COM_SMSCODE_EXPIRED = -25007;          // 短信验证码过期（手机短信验证码超时）
    public static int ND_COM_NOT_VERIFIED = -25008;             // 账户未通过验证（未通过身份校验，无法申请绑定）
    public static int ND_COM_UN_CONDITION = -25009;             // 不符合活动领取条件（在编辑接口返回代表不符合活动领取条件）
    public static int ND_COM_LOTTREYED = -25010;                // 已经领取过改活动奖励
    public static int ND_COM_SEND_TOO_MORE = -25011;            // 短信发送次数超限
    public static int ND_COM_VIP_CANT_FIND = -25012;            // vip信息未找到
    public static int ND_COM_INCONSISTENT_BRFORE = -25013;      // 之前进入过充值中心和贵宾中心，但是手机号不一致

    public static int ND_COM_INCONSISTENT_CONTLOGINBYGUEST = -26001;   // 游客一机一号的token 或sessionId验证信息不一致
    public static int ND_COM_INCONSISTENT_UNNEET_OFFICIAL = -26002;   // 不需要注册官方账号
    public static int ND_COM_INCONSISTENT_UIN_UNVALID = -26003;   // uin验证无效
    
    public static int ND_COM_APP_PROMOTION_START_PROMOTION_FREQUENCY = -27001;  // 判断互推相关接口调用频率
    public static int ND_COM_APP_PROMOTION_NO_START_PROMOTION = -27002;         // 应用没有开启互推功能
    public static int ND_COM_APP_PROMOTION_CHECK_OAUTH_FAIL = -28001;           // 应用91 oauth验证失败
    public static int ND_COM_APP_PROMOTION_CHECK_THIRD_BIND_FAIL = -28002;      // 应用第三方账户绑定验证失败
 
    /// <summary>
    /// Frame time summed until it reaches one second, when one countdown tick is taken and it
    /// returns to zero.
    /// </summary>
    private float mTimeDelta;
    /// <summary>
    /// Mirrors whether the activity toolbar was last shown. Only Android91ShowToolBar and
    /// Android91HideToolBar change it, so Update sends a show or hide request only when the state
    /// changes.
    /// </summary>
    private bool mIsShowToolbar;
    /// <summary>
    /// Set by PayDiamond just before ndPayfor and cleared by PayResultDiamond or by the timeout in
    /// Update. While it is true, the countdown runs.
    /// </summary>
    private bool mIsIn91Shop;
    /// <summary>
    /// Counted in one-second ticks: 300 ticks is roughly five minutes in the shop before the
    /// timeout message appears. It is set back to 300 in PayResultDiamond and when it runs out.
    /// </summary>
    private int mTimeOut = 300;

    /// <summary>
    /// Runs once before the first Update, so the thread is attached before any JNI call made from
    /// this component.
    /// </summary>
    void Start ()
    {
        // Attaches the calling Unity thread to the Java VM so the AndroidJavaClass and
        // AndroidJavaObject calls below can reach the activity.
        AndroidJNI.AttachCurrentThread();
        // Keeps this component alive across scene loads, so its polling and result handlers
        // outlive scene changes.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Does three independent jobs each frame: key handling, toolbar visibility, and a
    /// once-per-second shop timeout countdown.
    /// </summary>
    void Update(){
        // Because of the else-if, a frame where both keys go down only requests exit. Home is then
        // ignored.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Android91Exit();
        }
        else if (Input.GetKeyDown(KeyCode.Home)) {
            Android91Pause();
        }

        // Toolbar rule: hidden while "UI Root (2D)" has a BattleController child, shown otherwise.
        // Example: entering battle with the flag true finds BattleController, hides the toolbar
        // and clears the flag. On later battle frames neither branch calls the activity, until
        // BattleController disappears and the toolbar is shown again.
        if (!mIsShowToolbar)
        {
            GameObject _UI = GameObject.Find("UI Root (2D)");

            // The empty branch means that, while in battle with the toolbar already hidden,
            // nothing is sent.
            if (_UI.transform.FindChild("BattleController"))
            {
            }
            else
            {
                Android91ShowToolBar();
            }
        }
        else
        {
            GameObject _UI = GameObject.Find("UI Root (2D)");

            if (_UI.transform.FindChild("BattleController")) 
            {
                Android91HideToolBar();
            }
        }

        // Frame times add up across frames. The return below skips the tick until at least one
        // second has built up.
        mTimeDelta += Time.deltaTime;

        // Nothing past here runs on frames under one second, so the countdown and the reset of
        // mTimeDelta happen together.
        if (mTimeDelta < 1.0f) return;

        // The countdown moves only while the player can't buy and a shop session is open. If
        // CanBuy becomes true, the count pauses at its current value instead of resetting.
        if (!Obj_MyselfPlayer.GetMe().CanBuy() && mIsIn91Shop)
        {
            // The check runs before the decrement, so from 300 it takes 300 decrements to reach 0
            // and one more tick to fire. That is 301 ticks in all.
            if (mTimeOut <= 0) 
            {
                // Closing the session and restoring the count first means one expiry shows the
                // message once. A new PayDiamond is needed to start counting again.
                mIsIn91Shop = false;
                mTimeOut = 300;
                // Any message already on screen is removed so the timeout message replaces it.
                TipsManager.removeMessage();

                TipsManager.showMessage("91商店访问超时", "91购买");
            }
            else 
            {
                mTimeOut--;
            }
        }

        // The leftover beyond one second is dropped. For example, 1.03 s becomes 0, so ticks are
        // at least one second apart.
        mTimeDelta = 0.0f;
    }
    
    /// <summary>
    /// Each activity helper follows the same pattern: wrap UnityPlayer, read its static
    /// currentActivity, call one Java method by name. The using blocks dispose both wrappers,
    /// releasing their JNI references after each call. The Java method names must match the
    /// activity exactly, or the call fails at run time.
    /// </summary>
    void Android91SetAppID(int appID)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The app id is sent as text; for example 12345 becomes "12345".
                jo.Call("setAppId", appID.ToString());
            }
        }
    }

    void Android91SetAppKey(string appKey)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setAppKey", appKey);
            }
        }
    }

    void Android91SetDebugMode(int isDebug) 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The flag goes across as text, so 1 is sent as "1" and 0 as "0".
                jo.Call("setIsDebugMode", isDebug.ToString());
            }
        }
    }

    void Android91Init()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("initSDK");
            }
        }
    }

    void Android91Login()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndLogin");
            }
        }
    }

    void Android91Pause()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndPause");
            }
        }
    }

    void Android91Exit()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndExit");
            }
        }
    }

    void Android91Logout()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndLogout");
            }
        }
    }

    void Android91ShowToolBar() 
    {
        mIsShowToolbar = true;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndShowToolbar");
            }
        }
    }

    void Android91HideToolBar() 
    {
        mIsShowToolbar = false;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndHideToolbar");
            }
        }
    }

    void Android91RecycleToolBar() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("recycleToolbar");
            }
        }
    }

    /// <summary>
    /// Asks the activity for the current login state and also stores it in
    /// PlatfomDefine.mIsLogin91. PayDiamond relies on that stored copy rather than on the return
    /// value.
    /// </summary>
    bool Android91IsLogined()
    {
        bool isLogined = false;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                isLogined = jo.Call<bool>("isLogined");
                // This overwrites any value FinishLogin set earlier with the activity's live
                // answer.
                PlatfomDefine.Instance().mIsLogin91 = isLogined;
            }
        }

        return isLogined;
    }

    /// <summary>
    /// Reads the logged-in UIN from the activity, stores it in PlayerAccountManager.UIN and returns
    /// it. The result is string.Empty only if the JNI call does not run.
    /// </summary>
    string Android91GetUIN()
    {
        string loginUIN = string.Empty;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                loginUIN = jo.Call<string>("getLoginUIN");
                PlayerAccountManager.Instance().UIN = loginUIN;
                Debug.Log("loginUIN = " + loginUIN);
            }
        }

        return loginUIN;
    }

    /// <summary>
    /// Same as the UIN lookup, but for the account name. The name is cached in
    /// PlayerAccountManager.Name91, the value FinishLogin compares against to detect an account
    /// switch.
    /// </summary>
    string Android91GetName()
    {
        string accountName = string.Empty;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                accountName = jo.Call<string>("getAccountName");
                Debug.Log("C# Get 91Name by JNI = " + accountName);
                PlayerAccountManager.Instance().Name91 = accountName;
                Debug.Log("C# Android91GetName = " + PlayerAccountManager.Instance().Name91);
            }
        }

        return accountName;
    }

    void FinishInit(string finishCode)
    {
    }

    void FinishPause()
    {
    }

    /// <summary>
    /// Ends the application when the exit result arrives. The other Finish handlers with empty
    /// bodies leave all state as it is.
    /// </summary>
    void FinishExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Handles the login result. int.Parse throws on text that isn't an integer, so the code must
    /// arrive as a plain number such as "0" or "-102". Codes other than the three tested leave
    /// mIsLogin91 unchanged.
    /// </summary>
    void FinishLogin(string finishCode)
    {
        int code = int.Parse(finishCode);

        if (code == ND_COM_PLATFORM_SUCCESS)
        {
            Debug.Log("91 login successfully!");
            PlatfomDefine.Instance().mIsLogin91 = true;
            string accountName = string.Empty;

            // The account name is fetched straight from the activity here, not through
            // Android91GetName. The cached Name91 therefore still holds the previous account for
            // the comparison below.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    accountName = jo.Call<string>("getAccountName");
                    Debug.Log("C# Get 91Name by JNI = " + accountName);
                }
            }

            // Example: the cache holds "a" and "b" logs in, so RemoveAccount runs and Name91
            // becomes "b". If "a" logs in again, the cached player data is kept.
            if (accountName != PlayerAccountManager.Instance().Name91)
            {
                PlayerAccountManager.Instance().RemoveAccount();        //如果切换的账号不一样，清除缓存的玩家数据
            }
            
            PlayerAccountManager.Instance().Name91 = accountName;
        }
        else if (code == ND_COM_PLATFORM_ERROR_LOGIN_FAIL)
        {
            Debug.Log("91 login failed!");
            PlatfomDefine.Instance().mIsLogin91 = false;
        }
        else if (code == ND_COM_PLATFORM_ERROR_CANCEL)
        {
            Debug.Log("91 login user cancel!");
            PlatfomDefine.Instance().mIsLogin91 = false;
        }
    }

    void FinishLogout()
    {
    }


    /// <summary>
    /// This and the other Set* methods each copy one field of the player's in-memory receipt
    /// (mReceiptInfo) into the activity. Numeric fields such as zoneID and price are converted to
    /// strings first.
    /// </summary>
    void SetSerialNo()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setSerialNo", Obj_MyselfPlayer.GetMe().mReceiptInfo.orderID);
            }
        }
    }

    void SetServerID() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setServerID", Obj_MyselfPlayer.GetMe().mReceiptInfo.zoneID.ToString());
            }
        }
    }

    void SetProductID() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setProductID", Obj_MyselfPlayer.GetMe().mReceiptInfo.productID);
            }
        }
    }

    void SetProductName()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setProductName", Obj_MyselfPlayer.GetMe().mReceiptInfo.productName);
            }
        }
    }

    void SetProductPrice()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setPrice", Obj_MyselfPlayer.GetMe().mReceiptInfo.price.ToString());
            }
        }
    }

    void SetProductOrignalPrice() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("setOrignalPrice", Obj_MyselfPlayer.GetMe().mReceiptInfo.price.ToString());
            }
        }
    }

    void SetProductCount()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The quantity is fixed at one, so each order covers a single unit of the product.
                jo.Call("setBuyCount", "1");
            }
        }
    }

    /// <summary>
    /// Entry point for a purchase. If not logged in, it only starts a login and returns, so the
    /// purchase must be requested again once login succeeds. Otherwise it marks the shop session
    /// open, which starts the Update countdown, and asks the activity to pay.
    /// </summary>
    void PayDiamond() 
    {
        // Called for its side effect of refreshing PlatfomDefine.mIsLogin91 from the activity
        // before the check below.
        Android91IsLogined();

        if (!PlatfomDefine.Instance().mIsLogin91) 
        {
            Android91Login();

            return;
        }

        // This is set before ndPayfor, so the timeout can run even if the pay request never
        // reports back.
        mIsIn91Shop = true;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ndPayfor");
            }
        }
    }

    /// <summary>
    /// Handles the pay result. It always closes the shop session and resets the countdown first, so
    /// the timeout can't fire after a result. Success starts server verification; every other code
    /// discards the local and in-memory receipts and shows a message.
    /// </summary>
    void PayResultDiamond(string finishCode) 
    {
        mTimeOut = 300;
        mIsIn91Shop = false;

        Debug.Log("===== PayResultDiamond =====");
        Debug.Log("C# finishCode = " + finishCode);

        // Clears any message on screen, such as the timeout notice, before a new result message is
        // shown.
        TipsManager.removeMessage();

        // This parse runs after the session state has been reset. If the text isn't an integer,
        // the exception comes after the reset, and no receipt is cleared and no message is shown.
        int code = int.Parse(finishCode); 

        if (code == ND_COM_PLATFORM_SUCCESS) 
        {
            Debug.Log("Pay successfully!!");
            // On success the receipt comes from local storage, not from mReceiptInfo. The receipts
            // are not cleared in this branch.
            ReceiptInfo recptInfo = Obj_MyselfPlayer.GetMe().GetLocalReceipt();
            // Sends the stored receipt's goods, product, price, order, user and zone to the
            // server. VerifyChargeEnd receives the outcome.
            NetworkSender.Instance().Verify91Charge(VerifyChargeEnd, recptInfo.goodsID, recptInfo.productID, recptInfo.price, recptInfo.orderID, recptInfo.userID, recptInfo.zoneID);
        }
        else if (code == ND_COM_PLATFORM_ERROR_PAY_FAILURE)
        {
            Debug.Log("Pay failure");
            TipsManager.showMessage("商品购买失败", "商品购买结果");
            Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
            Obj_MyselfPlayer.GetMe().ResetMemReceipt();
        }
        else if (code == ND_COM_PLATFORM_ERROR_PAY_CANCEL)
        {
            Debug.Log("Pay cancel");
            TipsManager.showMessage("用户取消购买", "商品购买结果");
            Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
            Obj_MyselfPlayer.GetMe().ResetMemReceipt();
        }
        else
        {
            Debug.Log("Pay failure else!!");
            TipsManager.showMessage("商品购买异常", "商品购买结果");
            Obj_MyselfPlayer.GetMe().RemoveLocalReceipt();
            Obj_MyselfPlayer.GetMe().ResetMemReceipt();
        }
    }

    // 购买产品回调时执行
    public void VerifyChargeEnd(bool succeed)
    {
        // Only a successful verification refreshes user info. A failed one ends the chain with no
        // message here.
        if (succeed)
        {
            NetworkSender.Instance().GetUserInfo(OnGetUserInfoDone);
        }
    }

    /// <summary>
    /// Final step of a purchase. After user info is refreshed, it finds the main UI's
    /// PaymentController and finishes the payment with the content of popup table entry 129. If the
    /// MainUILogic object, the controller or the table row is missing, FinishPay is not called.
    /// </summary>
    public void OnGetUserInfoDone(bool bSuccess)
    {
        if (bSuccess)
        {
            GameObject _MainUIObject = GameObject.Find("MainUILogic");
            // Find returns null when no object has that name, so the null check keeps GetComponent
            // from being called on a missing object.
            MainUILogic _MainUILogic = _MainUIObject != null ? _MainUIObject.GetComponent<MainUILogic>() : null;
            if (_MainUILogic != null)
            {
                GameObject _PaymentController = _MainUILogic.getController(MainUILogic.ChildIndex.PaymentController);
                if (_PaymentController != null)
                {
                    Tab_Popup _Tab_Popup = TableManager.GetPopupByID(129);
                    if (_Tab_Popup != null)
                    {
                        _PaymentController.GetComponent<PaymentController>().FinishPay(true, _Tab_Popup.Content);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Asks the activity's "change" method to switch accounts. The resulting login comes back
    /// through FinishLogin, which clears cached player data when the name differs.
    /// </summary>
    void Android91ChangeAccount() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("change");
            }
        }
    }

    /// <summary>
    /// Forwards the text to the activity's debugShowMessage for display on the Java side.
    /// </summary>
    void Android91DebugLog(string info)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("debugShowMessage", info);
            }
        }
    }
}
