/// <summary>
/// Whether the menu button shows its red dot: a manager or an upgrade can be bought.
/// </summary>
public class RedDotController
{
    public bool IsMenuShowRedDot()
    {
        foreach (ManagerViewModel manager in new ManagerContorller().GetManagerViewList())
        {
            if (manager.isAfford && manager.isPropertyUnlocked)
            {
                return true;
            }
        }
        foreach (UpgradeViewModel upgrade in new UpgradeController().GetShowUpgradeViewList())
        {
            if (!upgrade.islocked)
            {
                return true;
            }
        }
        return false;
    }
}
