/// <summary>
/// The player's stored state: the main list of businesses, in product table order.
/// </summary>
public class UserData
{
    public UserProductModel[] mainList;
}
