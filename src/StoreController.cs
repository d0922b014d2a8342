using UnityEngine;

/// <summary>
/// The shop window. BuyType values are the buy types of the buySth request.
/// </summary>
public class StoreController : MonoBehaviour
{
	public enum BuyType
	{
		BuyPower = 2,
	}
}
