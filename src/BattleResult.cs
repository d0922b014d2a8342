/*
 * Displays a battle's outcome by activating either the win object or the fail object.
 */
using UnityEngine;

public class BattleResult : MonoBehaviour
{
	public GameObject fail;
	public  GameObject win;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Both objects are moved to the same spot (0, 200, -20) on either branch, so only their
	/// activation differs.
	/// </summary>
	public void ShowResult(bool is_win)
	{
		if (is_win) {
			win.transform.localPosition = new Vector3(0f,200f,-20f);
			fail.transform.localPosition = new Vector3(0f,200f,-20f);
			win.SetActive(true);
			fail.SetActive(false);
		} else {
			win.transform.localPosition = new Vector3(0f,200f,-20f);
			fail.transform.localPosition = new Vector3(0f,200f,-20f);
			fail.SetActive(true);
			win.SetActive(false);
		}
	}

}
