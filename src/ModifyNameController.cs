/*
 * Runs the change-name dialog. A static pair of methods opens and removes one window instance
 * under the 2D UI root, guarded by bInshow. The instance checks typed names, offers random ones
 * and sends them to the server. OnComfirmClick checks the name with CompName and sends it only
 * when it passes; ChangeDone then maps the server's changeNameType result to a tip. OnEnable must
 * run before OnRandomClick, because it counts the name-table entries that bound the random picks.
 */
using UnityEngine;
using System.Collections;
using GCGame.Table;
using card.net;
using System;

public class ModifyNameController : MonoBehaviour {
	enum NameType
	{
		NameTooShort = 0,
		NameTooLong = 1,
		ErrorLetter = 2,
		NameOK = 3
	}

	enum nameType
	{
		FIRSTNAME = 0,
		LASTNAME = 1
	}

	private MainUILogic mainLogic;
	public UILabel money;
	public UIInput newName;
	/// <summary>
	/// Used only to build the price label in Awake, so the inspector value is what the dialog
	/// shows.
	/// </summary>
	public int iMoney = 20;
	private int fnameMaxNum;
	private int lnameMaxNum;
	private int sex = 1;
	/// <summary>
	/// Shared by all instances. ShowModifyName sets it, DestroyModifyName and OnCancelClick clear
	/// it, and ShowModifyName ignores calls while it is true.
	/// </summary>
	static private bool bInshow = false;

	// Use this for initialization
	void Awake () {
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		money.text = "每次修改需花费[ff231a]" + iMoney + "钻石";
		newName.text = string.Empty;
	}
	
	void Start () {
	}

	void Update () {
		
	}

	/// <summary>
	/// Finds MainUILogic again and recounts the first- and last-name entries each time the window
	/// is enabled.
	/// </summary>
	void OnEnable()
	{
		mainLogic = GameObject.Find("MainUILogic").GetComponent<MainUILogic>();
		fnameMaxNum = NameMaxNum(nameType.FIRSTNAME);
		lnameMaxNum = NameMaxNum(nameType.LASTNAME);
	}

	static public void ShowModifyName()
	{
		if(bInshow)
		{
			return;
		}
		Debug.Log("=========================ShowModifyName=========================");
		bInshow = true;
		GameObject tmp = ResourceManager.Instance.LoadWindow("ModifyNameController");
		tmp.transform.parent = GameObject.Find("UI Root (2D)").transform;
		tmp.transform.localPosition = new Vector3(0, 0, -20);
		tmp.transform.localScale = Vector3.one;
		
	}
	
	/// <summary>
	/// Finds the window by the name Unity gives an instantiated copy and destroys it if present.
	/// The flag is cleared even when no window is found.
	/// </summary>
	static public void DestroyModifyName()
	{
		bInshow = false;
		if(GameObject.Find("UI Root (2D)"))
		{
			GameObject root = GameObject.Find("UI Root (2D)").gameObject;
			if(root.transform.FindChild("ModifyNameController(Clone)"))
			{
				GameObject obj = GameObject.Find("UI Root (2D)").transform.FindChild("ModifyNameController(Clone)").gameObject;
				GameObject.Destroy(obj);
			}
		}
	}

	/// <summary>
	/// Returns to the settings page and clears the flag without destroying this window.
	/// </summary>
	public void OnCancelClick()
	{
		mainLogic.SendMessage("OnSystemSettingClick");
		bInshow = false;
	}

	public void OnComfirmClick()
	{
		Debug.Log ("=============================OnComfirmClick==============================");
		string name = newName.text;
		NameType nameResult = CompName(name);
		switch(nameResult)
		{
		case NameType.NameTooShort:
                TipsManager.showMessageByID(42);
			break;
		case NameType.NameTooLong:
                TipsManager.showMessageByID(43);
			break;
		case NameType.ErrorLetter:
                TipsManager.showMessageByID(44);
			break;
		case NameType.NameOK:
			NetworkSender.Instance().sendChangeName(ChangeDone, name);
			break;
		default:
			return;
		}
        Debug.Log("new name: " + name);
	}

	/// <summary>
	/// After a successful request, result 1 means success and 2 and 3 are the two rejections, each
	/// with its own tip. The input is cleared in all these cases, while a failed request only logs.
	/// </summary>
	public void ChangeDone(bool isSuccess)
	{
		if(isSuccess)
		{
			mainLogic.SendMessage("refreshTopBar");
			switch(Games.CharacterLogic.Obj_MyselfPlayer.GetMe().changeNameType)
			{
			case 1:
				Debug.Log("更改名称成功!");
				mainLogic.SendMessage("OnSystemSettingClick");
                    TipsManager.showMessageByID(45);
				break;
			case 2:
				Debug.Log("元宝不足，不能进行更名");
                    TipsManager.showMessageByID(46);
				break;
			case 3:
				Debug.Log("新名字中包含敏感词汇，无法进行更名");
                    TipsManager.showMessageByID(47);
				break;
			default:
				break;
			}

			newName.text = string.Empty;
		}
		else
			Debug.Log("更改名称出错");
	}


	/// <summary>
	/// Each CJK ideograph from U+4E00 to U+9FBF weighs 2 and each ASCII letter or digit weighs 1;
	/// any other character, a space included, fails at once. A weight over 12 is too long, so six
	/// ideographs pass while five ideographs plus three letters (13) fail. An empty name is too
	/// short.
	/// </summary>
	NameType CompName(string sName)
	{
		int chinese = 0;
		int english = 0;

		
		foreach(char c in sName)
		{
			Debug.Log(c.ToString());
			if (c >= '\u4e00' && c <= '\u9fbf')
			{
				chinese ++;
			}
			else if(c >= '0' && c <= '9')
			{
				english ++;
			}
			else if(c >= 'a' && c <= 'z')
			{
				english ++;
			}
			else if(c >= 'A' && c <= 'Z')
			{
				english ++;
			}
			else
			{
				return NameType.ErrorLetter;
			}

		}
			
		if (chinese * 2 + english > 12)
		{
			return NameType.NameTooLong;
		}

		if (chinese + english <= 0)
		{
			return NameType.NameTooShort;
		}

		return NameType.NameOK;
	}

	public void OnRandomClick()
	{
		string fname = RandomFirstName();
		string lname = RandomLastName();
		newName.text = fname + lname;
	}

	/// <summary>
	/// Integer Range excludes its maximum, so with 50 first-name entries the ID falls between 1000
	/// and 1049.
	/// </summary>
	string RandomFirstName()
	{
		int fnameNum = UnityEngine.Random.Range(0, fnameMaxNum);
		fnameNum = fnameNum + 1000;
		return TableManager.GetRandomnameByID(fnameNum).Content;
	}

	/// <summary>
	/// Same scheme for last names: IDs count up from 2000, bounded by the Type 1 count.
	/// </summary>
	string RandomLastName()
	{
		int lnameNum = UnityEngine.Random.Range(0, lnameMaxNum);
		lnameNum = lnameNum + 2000;
		return TableManager.GetRandomnameByID(lnameNum).Content;
	}

	/// <summary>
	/// Counts Randomname rows whose Type is 0 for first names or 1 for last names.
	/// </summary>
	int NameMaxNum(nameType type)
	{
		int num = 0;
		switch (type)
		{
		case nameType.FIRSTNAME:
			foreach( DictionaryEntry de in TableManager.GetRandomname())
			{
				Tab_Randomname tr = de.Value as Tab_Randomname;
				if(tr.Type == 0)
					num ++;
			}
			break;
		case nameType.LASTNAME:
			foreach( DictionaryEntry de in TableManager.GetRandomname())
			{
				Tab_Randomname tr = de.Value as Tab_Randomname;
				if(tr.Type == 1)
					num ++;
			}
			break;
		default:
			num = 0;
			break;
		}

		return num;
	}
}
