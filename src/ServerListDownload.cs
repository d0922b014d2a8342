/*
 * Runs the startup sequence that refreshes local data files and then fetches the server list.
 * Start marks the gate as downloading and starts DownloadTable. DownloadTable copies update.rule
 * from the app package into persistentDataPath/TableData when absent and configures
 * ResourceUpdateManager. Update then polls the manager each frame and drives the progress bar.
 * When the update finishes, fails or times out, it calls beginDownloadserverList.
 * RequestServerList parses the tab-separated reply into m_serverList.serverInfos and, if any entry
 * parsed, hands off to ServerList.DownLoadServerListFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GCGame.Table;
using System.IO;

public class ServerListDownload : MonoBehaviour 
{
	private string m_sServerList = string.Empty;
	public ServerList m_serverList;
	private string m_sURL;
	private WWW www;
	private bool m_bLoadingTable;
	
	public static bool  IsUpdateRes = true;
	
	static float m_fakeBar = 0.0f;
	/// <summary>
	/// Seconds left before an update with no visible progress is abandoned. DownloadTable resets it
	/// to TIMEOUTTIMER; it is static, so it is shared across instances.
	/// </summary>
	static float LoadDataTimer = 30.0f;
	static float TIMEOUTTIMER = 10.0f;

	/// <summary>
	/// Set once the manager reports any progress; from then on the timeout no longer applies.
	/// </summary>
	static bool IsBeginDownLoad = false;
	void Start()
	{
		transform.parent.parent.GetComponent<GateController>().BeginToDownloadResource(true);
		StartCoroutine(DownloadTable());
	}
	
	IEnumerator DownloadTable()
	{
		// Both branches set IsUpdateRes to true, so the update path below is the one taken.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IsUpdateRes = true; //ios先强制更新一次
        }
        else
        {
            IsUpdateRes = true;
        }
		if(IsUpdateRes)
		{          
            {
				string TableDataPath = Application.persistentDataPath + "/TableData";

                Debug.Log("TableDataPath" + TableDataPath);
				// The directory must exist before update.rule is written into it.
				if (!Directory.Exists(TableDataPath))
				{
					Directory.CreateDirectory(TableDataPath);		
				}
				
				//加载update.rule文件
				string ruFilePath = Application.persistentDataPath + "/TableData/" + "update.rule";
				
				string sourceFile; 

                // The packaged copy is read with WWW: on iOS from the Raw folder, elsewhere
                // through a jar:file URL into the APK's assets folder.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    sourceFile  = Application.dataPath + "/Raw/update.rule";
                }
                else
                {
                    sourceFile = "jar:file://" + Application.dataPath + "!/assets/update.rule";
                }

                Debug.Log("ruFilePath" + ruFilePath);

                Debug.Log("sourceFile" + sourceFile);
                // update.rule is copied only when no local copy exists. If the WWW load reports an
                // error, nothing is written and setup still continues.
                if (!File.Exists(ruFilePath))
				{	
                    Debug.Log("WebMediator:" + sourceFile);
					using (WWW wwwasset = new WWW(sourceFile))
                    {

                        yield return wwwasset;
						if (string.IsNullOrEmpty(wwwasset.error))
						{
							using (FileStream cache = new FileStream(ruFilePath,FileMode.Create))
							{
								cache.Write(wwwasset.bytes,0,wwwasset.bytes.Length);
								cache.Close ();
							}
						}						
					}
                    Debug.Log("WebMediator:" + ruFilePath);
				}
				
				string strPath = Application.persistentDataPath;
  
				Debug.Log("strPath:" + strPath);
				ResourceUpdateManager.Instance.initResourceUpdate();

                Debug.Log("ResUpdate:" + strPath);
                // iOS gets a directory name relative to the manager's base, other platforms the
                // full path under persistentDataPath.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    ResourceUpdateManager.Instance.SetReourceDir = "TableData";
                }
                else
                {
                    string workDir = Application.persistentDataPath + "/TableData";
                    Debug.Log("-----workDir:" + workDir);
                    ResourceUpdateManager.Instance.SetReourceDir = workDir;
                }
                ResourceUpdateManager.Instance.SetResourceUrl = DeviceHelper.GetUpdateServerUrl();
				ResourceUpdateManager.Instance.SetResourceFormat = "Android";
				ResourceUpdateManager.Instance.SetResoureRoot = DeviceHelper.GetUpdateServerRoot();
            
				ResourceUpdateManager.Instance.SetIsUpdate = true;
            
				// m_bLoadingTable hands control to Update, which polls the manager from the next
				// frame. The timer restarts at 10 seconds.
				m_bLoadingTable = true;
				        
		
				IsBeginDownLoad = false;
				LoadDataTimer = TIMEOUTTIMER;
			}
		}else
		{
			SetSliderValue(0.95f);
			beginDownloadserverList();
		}	
	}
	
	private void SetFileNoBackupFlag(FileSystemInfo info)
    {
        if (!info.Exists)
        {
            return;
        }

        DirectoryInfo dir = info as DirectoryInfo;
        if (dir == null)
        {
            return;
        }

        FileSystemInfo[] files = dir.GetFileSystemInfos();
        for (int i = 0;i < files.Length; ++i)
        {
            FileInfo file = files[i] as FileInfo;
            if (file != null)
            {
                continue;
            }

            this.SetFileNoBackupFlag(files[i]);
        }
    }

	/// <summary>
	/// Looks up the progress bar by path under the parent on every call. A missing path ends in a
	/// NullReferenceException.
	/// </summary>
	private void SetSliderValue(float value)
	{
		UISlider slider = transform.parent.FindChild("ResourceDownload/Progress Bar").GetComponent<UISlider>();
		slider.sliderValue = value;
	}

    /// <summary>
    /// Shows a Popup table row's content; an unknown ID is logged and leaves the label unchanged.
    /// </summary>
    private void SetLabelText(int msgID)
    {
        Tab_Popup tabPopUp = TableManager.GetPopupByID(msgID);
        if (tabPopUp == null) 
		{ 
			Debug.LogError("Msg is Null ID: " + msgID.ToString());
			return; 
		}
        transform.parent.FindChild("ResourceDownload/Label").GetComponent<UILabel>().text = tabPopUp.Content;
    }

    /// <summary>
    /// Works only while an update is loading. Progress is scaled by 0.95, leaving the last 5% for
    /// the server list, which sets 1.0.
    /// </summary>
    void Update()
    {
		
		if(m_bLoadingTable && IsUpdateRes)
		{
            LoadDataTimer -= Time.deltaTime;

            float Progress = ResourceUpdateManager.Instance.GetProgress;

            float totalProg = Progress;
			
			// While real progress is still 0, a fake bar starts after 3 seconds and climbs
			// linearly over the remaining 7. For example, with 3.5 s left: (10 - 3.5 - 3) / 7 =
			// 0.5, shown as 0.475.
			if(totalProg == 0.0f && LoadDataTimer < (TIMEOUTTIMER - 3.0f) )//进度假动画
			{
				totalProg = (TIMEOUTTIMER - LoadDataTimer - 3.0f) / (TIMEOUTTIMER-3.0f);
			}

            if (Progress > 0.0f && IsBeginDownLoad == false)
            {
                IsBeginDownLoad = true; 
            }

			SetSliderValue(totalProg*0.95f);      
            // Every listed error code, and the up-to-date code, ends through ForceFinishUpdate,
            // which switches tables to local loading. Only Resource_Is_Updated ends through the
            // normal branch below.
            int curCode = ResourceUpdateManager.Instance.DisplayStateCode;
            Debug.Log(curCode);
            if (curCode == (int)UpdateStateCode.Cannot_Connect_Server)
            {
                Debug.LogError("update res error :Can not connect to server!");
                ForceFinishUpdate();
            }
            else if (curCode == (int)UpdateStateCode.Address_Not_Match)
            {
                //address incorrect
                Debug.LogError("update res error : Address don't march!");
                ForceFinishUpdate();
            }
            else if (curCode == (int)UpdateStateCode.Resource_Is_New)
            {
                //resource is lateest version
                Debug.Log("update res : resource is up to date");
                ForceFinishUpdate();
            }
            else if (curCode == (int)UpdateStateCode.UNDEFINED_ERROR)
            {
                Debug.LogError("update res error : undefined error");
                ForceFinishUpdate();
            }
			else if(curCode == (int)UpdateStateCode.Resource_Download_Fail)
			{
				Debug.LogError("update res error : resource can not be downloaded");
                ForceFinishUpdate();
			}
			else if(curCode == (int)UpdateStateCode.Version_Info_Error)
			{
				Debug.LogError("update res error : version error");
                ForceFinishUpdate();
			}
			
			if(curCode == (int)UpdateStateCode.Resource_Is_Updated )
			{
				ResourceUpdateManager.Instance.ExitResourceUpdate();
				m_bLoadingTable = false;
				SetSliderValue(0.95f);
				// Called on the whole persistentDataPath tree after a completed update.
				SetFileNoBackupFlag(new DirectoryInfo(Application.persistentDataPath));
				beginDownloadserverList();
			}else if(LoadDataTimer <= 0 && !IsBeginDownLoad)
			{
                Debug.LogError("update res error : can not downloadfile");
                ForceFinishUpdate();
			}
		}
	}

    /// <summary>
    /// Stops the manager, has TableManager load tables from local storage, and moves on to the
    /// server list at 95%.
    /// </summary>
    void ForceFinishUpdate()
    {
        ResourceUpdateManager.Instance.ExitResourceUpdate();
        m_bLoadingTable = false;
        TableManager.IsLoadFromLocal = true;
        SetSliderValue(0.95f);
        beginDownloadserverList();
    }

	/// <summary>
	/// Picks the list URL once, from the platform type; for other platforms m_sURL stays empty.
	/// Then it shows popup message 163 and starts RequestServerList by name.
	/// </summary>
	public void beginDownloadserverList()
	{
		if (string.IsNullOrEmpty(m_sURL))
		{
			if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_91)
				m_sURL = "http://serverlist-91.example/servers.txt"; 
			else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_360)
				m_sURL = "http://serverlist-360.example/servers.txt"; 
			else if (PlatfomDefine.Instance().mPlatform == PlatfomDefine.PlatformType.PLATFORM_ALIPAY)
				m_sURL = "http://serverlist-alipay.example/servers.txt"; 

			Debug.Log(m_sURL);
		}
		TipsManager.showMessageByID(163);	
		StartCoroutine("RequestServerList");
	}
	
	/// <summary>
	/// A failed request is only logged, and the previous m_sServerList text is parsed again, which
	/// is empty on the first attempt. Each non-empty line is split on tabs. Lines with fewer than 3
	/// fields are skipped, and a parse error drops only that line.
	/// </summary>
	IEnumerator RequestServerList()
	{
		List<ServerInfo> serverInfos = m_serverList.serverInfos;
		www = new WWW(m_sURL);
		yield return www;
		if (!string.IsNullOrEmpty (www.error))
		{
			Debug.Log(www.error);
		}else
		{
			m_sServerList = www.text;
		}
		// The list owned by ServerList is cleared and refilled in place, so LoginLogic and
		// ServerList see the same entries.
		serverInfos.Clear();
		string[] serverTable = m_sServerList.Split('\n');
		foreach (string line in serverTable)
		{
			if (string.IsNullOrEmpty(line)) continue;
			string[] strLine = line.Split('\t');
			if (strLine.Length < 3) continue;
			try
			{
				ServerInfo info = new ServerInfo(strLine);
				serverInfos.Add(info);			
			}catch (System.Exception error)
			{
				Debug.Log("strInfo: " + strLine[0] + "," + strLine[1] + "," + strLine[2] + ", Error: " + error.ToString() );
			}
		}
		// With no entries only a log is written: the bar stays at 95% and ServerList is not
		// notified.
		if (serverInfos.Count == 0)
		{
			Debug.Log("Down serverList Error...");
		}
		else
		{
			SetSliderValue(1.0f);
			transform.parent.parent.GetComponent<GateController>().BeginToDownloadResource(false);
			m_serverList.DownLoadServerListFinish();
		}
	}
	
	WWW wwwAssets;
	string assetsPath = null;
	IEnumerator LoadAssetsWWW()
	{
		wwwAssets = new WWW(assetsPath);
		yield return wwwAssets;
	}
}
