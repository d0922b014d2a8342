/*
 * Holds the settings and progress of a resource update in one MonoBehaviour that is found or
 * created on demand. Callers fill in the URL, format, root, directory and the update flag through
 * write-only properties. Once the flag is set, Update starts the PerpareForUpdate coroutine.
 * Progress and a state code are read back through getters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;



public partial class ResourceUpdateManager : MonoBehaviour
{
    private static ResourceUpdateManager m_instance;

    public static ResourceUpdateManager Instance
    {
        get
        {
            // Unity's overloaded bool test on objects treats a destroyed component as false, so
            // the lookup runs again after the instance is destroyed.
            if (!m_instance)
            {
                // A component already in the scene is reused before a new GameObject is made.
                m_instance = FindObjectOfType(typeof(ResourceUpdateManager)) as ResourceUpdateManager;
                if (!m_instance)
                {
                    GameObject go = new GameObject("ResourceUpdateManager");
                    m_instance = go.AddComponent(typeof(ResourceUpdateManager)) as ResourceUpdateManager;
                }
            }
            return m_instance;
        }
    }
    private string currentVersionNumber;
    private bool isInit = false;
    public string VersionNumber
    {
        get;set;
    }
    public string WorkPathDir
    {
        get;set;
    }

    private string resourceUrl;
    private string resourceFormat;
    private string resourceRoot;
    private bool isUpdate;
    private bool isNeedBeginUpdate;
    private string targetVersionNumber;

    private string resourceDir;
    private int stateCode = -1;

    public void initResourceUpdate()
    {
        // Later calls return here, so initialisation and its log run once per instance.
        if(isInit)
        {
      return;
        }
        isInit = true;
        Debug.Log("ResourceUpdateManager init RresourceUpdate");
    }

    public string SetResourceUrl
    {
        set { resourceUrl = value; }
    }
	public string SetResourceFormat
	{
		set { resourceFormat = value; }
	}

    public string SetResoureRoot
    {
        set { resourceRoot = value; }
    }
    //远端上是否包含更新
    public bool SetIsUpdate
    {
        set { isUpdate = value; }
    }

    public string SetReourceDir
    {
        set { resourceDir = value; }
    }
    //是否更新应用，强制更新
    private bool isMustUpdate = false;
    private string resourceVersionFile;
    //压缩包真实大小
    private double resourceZipSize;
    //解压后实际大小
    private double resourceSize;
    //MD5
    private string resourceMD5;

    private float downloadprogress = 0;
    private byte[] tempVersionBytes;
    public float GetProgress
    {
        get { return downloadprogress; }
    }

    public	int DisplayStateCode
	{
		get{ return this.stateCode;}
	}


    void Start()
    {
    }
    void Update()
    {
        // The coroutine starts on each frame where isUpdate is true and isNeedBeginUpdate is
        // false.
        if (isUpdate && !isNeedBeginUpdate)
        {
            StartCoroutine(PerpareForUpdate());
        }
    }

    ///当不是强制更新的时候走这里
    IEnumerator ProcessUpdate(float progress)
    {
        // GetProgress reads this stored value.
        downloadprogress = progress;
        yield return null;
    }
    /// <summary>
    /// 强制更新的时候退出应用
    /// </summary>
    public void ExitResourceUpdate()
    {
        // Destroying the GameObject removes this component, so the next Instance call finds or
        // creates another one.
        Destroy(gameObject);
    }
}
