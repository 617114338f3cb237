using System;

/// <summary>
/// Plain data holder for one manager offer; every field starts at a zero or empty default except
/// price, which stays null until set.
/// </summary>
public class ManagerViewModel
{
    public int   id = 0;
    public int   type = 0;
    public int   businessId = 0;
    public bool  isAfford = false;
    public bool  isPropertyUnlocked = false;
    public BigNumber  price
    {
        get;
        set;
    }
    public int   prizeType = 0;
    public float bonus = 0;
    public string name = string.Empty;
    public string description = string.Empty;
}
