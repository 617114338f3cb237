/// <summary>
/// A timed adventure event; before its start it is foreshown, then it runs until its finish,
/// then it is a past event. Times are UTC seconds.
/// </summary>
public class AdventureEventModel
{
    public string name;
    public string description;
    public long startEventTime;
    public long finishEventTime;

    public bool ForeShowActiv
    {
        get { return TimeUtils.GetCurrentUTSeconds() < startEventTime; }
    }

    public bool BeginEventActiv
    {
        get
        {
            long now = TimeUtils.GetCurrentUTSeconds();
            return now >= startEventTime && now < finishEventTime;
        }
    }

    public bool FinishEventActiv
    {
        get { return TimeUtils.GetCurrentUTSeconds() >= finishEventTime; }
    }

    public long GetStartEventTime()
    {
        return startEventTime;
    }

    public long GetFinishEventTime()
    {
        return finishEventTime;
    }
}
