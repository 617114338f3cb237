/// <summary>
/// Holds a single settable integer id and nothing else.
/// </summary>
public class UserUpgradeAngelModel
{
	public UserUpgradeAngelModel()
	{
	}

	public int id
	{
		get;
		set;
	}
}
