/// <summary>
/// Pages of the guide panel; each value is the index of its guide_N and frame_N objects.
/// </summary>
public enum GuidePage
{
    GuidePageFirstClick = 0,
    GuidePageFirstExpandWheat = 1,
    GuidePageSecondClick = 2,
    GuidePageThreeClick = 3,
    GuidePageFourClick = 4,
    GuidePageFiveClick = 5,
    GuidePageSecondExpandWheat = 6,
    GuidePageLucky = 7
}
