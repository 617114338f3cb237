using System;

/// <summary>
/// Plain data holder for one manager offer; every field starts at a zero or empty default except
/// Price, which stays null until set.
/// </summary>
public class ManagerViewModel
{
    public int   ID = 0;
    public int   Type = 0;
    public int   BusinessId = 0;
    public bool  IsAfford = false;
    public bool  IsPropertyUnlocked = false;
    public BigNumber  Price
    {
        get;
        set;
    }
    public int   PrizeType = 0;
    public float Bonus = 0;
    public string Name = string.Empty;
    public string Description = string.Empty;
}
