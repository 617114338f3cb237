namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// Whether one gold-miner guide is finished, as saved.
    /// </summary>
    public class GuideModel
    {
        public string id;
        public bool isFinished;
    }
}
