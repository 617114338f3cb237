/// <summary>
/// The four guide actions, numbered 0 to 3 in declared order.
/// </summary>
public enum GuideOperation
{
    GuideOperationShowPage,
    GuideOperationHidePage,
    GuideOperationPlayAnim,
    GuideOperationDidClick
}
