/// <summary>
/// Statistics button ids ("Btn" + id) of the game logic, clear of HelpGettedInfo and the literal
/// ids used elsewhere.
/// </summary>
public class LogicInfo
{
	public enum Btn
	{
		RechargeConfim = 63,
	}
}
