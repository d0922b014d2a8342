using System;

/// <summary>
/// The platform of this build: Alipay, unless the setting GAME_PLATFORM is "91" or "360".
/// </summary>
public class PlatfomDefine
{
    public enum PlatformType
    {
        PLATFORM_COMMON,
        PLATFORM_91,
        PLATFORM_360,
        PLATFORM_ALIPAY,
    }

    private static PlatfomDefine mInstance = null;

    public PlatformType mPlatform;
    public bool mIsLogin91 = false;

    public static PlatfomDefine Instance()
    {
        if (mInstance == null)
        {
            mInstance = new PlatfomDefine();
            string setting = Environment.GetEnvironmentVariable("GAME_PLATFORM");
            if (setting == "91")
                mInstance.mPlatform = PlatformType.PLATFORM_91;
            else if (setting == "360")
                mInstance.mPlatform = PlatformType.PLATFORM_360;
            else
                mInstance.mPlatform = PlatformType.PLATFORM_ALIPAY;
        }
        return mInstance;
    }

    /// <summary>
    /// Sent with the logins and used as the scope of the stored receipts.
    /// </summary>
    public string GetPlatformName()
    {
        switch (mPlatform)
        {
            case PlatformType.PLATFORM_91:
                return "91";
            case PlatformType.PLATFORM_360:
                return "360";
            case PlatformType.PLATFORM_ALIPAY:
                return "Alipay";
            default:
                return "Common";
        }
    }
}
