/// <summary>
/// Holds one level's saved progress as a serializable value: a claim count plus current and total
/// money. Both money fields start as new BigNumber instances.
/// </summary>
[System.Serializable]
public class SaveDataModel
{
    /// <summary>
    /// Starts at 0, which is what a missing save reports.
    /// </summary>
    private int claimedTimes;
    private BigNumber totalUserMoney = new BigNumber();
    private BigNumber currentUserMoney = new BigNumber();

    public SaveDataModel()
    {

    }

    public int ClaimedTimes
    {
        get
        {
            return claimedTimes;
        }

        set
        {
            claimedTimes = value;
        }
    }

    public BigNumber TotalUserMoney
    {
        get
        {
            return totalUserMoney;
        }

        set
        {
            totalUserMoney = value;
        }
    }

    public BigNumber CurrentUserMoney
    {
        get
        {
            return currentUserMoney;
        }

        set
        {
            currentUserMoney = value;
        }
    }
}
