namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A gold-miner notification: its id and what came with it.
    /// </summary>
    public class Notification
    {
        public uint name;
        public object[] args;

        public Notification(uint name, object[] args)
        {
            this.name = name;
            this.args = args;
        }
    }
}
