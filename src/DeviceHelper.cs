using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// Device figures for the statistics request, the client version and the update host. The update
/// host is http://update.example/ unless the setting UPDATE_SERVER_URL names another.
/// </summary>
public static class DeviceHelper
{
    public static string GetVersionNumber()
    {
        return ClientConfigure.GetClientVersion();
    }

    public static string GetUpdateServerUrl()
    {
        string url = Environment.GetEnvironmentVariable("UPDATE_SERVER_URL");
        return string.IsNullOrEmpty(url) ? "http://update.example/" : url;
    }

    public static string GetUpdateServerRoot()
    {
        return "res";
    }

    /// <summary>
    /// Reports the login of a new player with the device figures (the statistics request of the
    /// login window).
    /// </summary>
    public static void SendTrackLogin()
    {
        GameObject login = GameObject.Find("LoginUILogic");
        GameObject gate = login == null ? null : login.GetComponent<LoginUILogic>().getController(LoginUILogic.ChildIndex.GateController);
        if (gate != null)
        {
            gate.GetComponent<GateController>().Statistics();
        }
    }

    public static bool IsJailbroken()
    {
        return File.Exists("/system/bin/su") || File.Exists("/system/xbin/su");
    }

    public static string GetUserLocale()
    {
        return CultureInfo.CurrentCulture.Name;
    }

    public static string GetUserContry()
    {
        try
        {
            return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }
        catch (ArgumentException)
        {
            return string.Empty;
        }
    }

    public static string GetDeviceName()
    {
        return Environment.MachineName;
    }

    public static string GetSystemName()
    {
        return Environment.OSVersion.ToString();
    }

    /// <summary>
    /// The kind of the first connected network interface, or "None".
    /// </summary>
    public static string GetNetworkState()
    {
        foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            {
                return nic.NetworkInterfaceType.ToString();
            }
        }
        return "None";
    }

    /// <summary>
    /// The network's domain, the nearest thing to a provider name the system gives.
    /// </summary>
    public static string GetNetWorkProvider()
    {
        return IPGlobalProperties.GetIPGlobalProperties().DomainName;
    }
}
