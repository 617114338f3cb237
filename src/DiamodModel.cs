/// <summary>
/// Settable data holder for one shop entry; ShopController.GetDiamodViewList copies each of its
/// eight properties into a DiamodViewModel.
/// </summary>
public class DiamodModel
{
	public DiamodModel()
	{
	}

	public string id
	{
		get;
		set;
	}

	public int type
	{
		get;
		set;
	}

	public int number
	{
		get;
		set;
	}

	public int prop_id
	{
		get;
		set;
	}

	public string price
	{
		get;
		set;
	}

	public string describe
	{
		get;
		set;
	}

	public string discount
	{
		get;
		set;
	}

    public string product_key
    {
        get;
        set;
    }
}
