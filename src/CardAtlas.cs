using UnityEngine;

//动态加载战斗角色图片
public class CardAtlas : MonoBehaviour {

	public UIAtlas[] cardAtlas;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns the first atlas whose GameObject name matches exactly, or null when none does.
	/// </summary>
	public UIAtlas GetAtlasByName(string name)
	{
		for(int i = 0; i < cardAtlas.Length; i++)
        {
			if(cardAtlas[i].transform.name == name)
			{
				return cardAtlas[i];
			}
        }

		return null;
	}
}
