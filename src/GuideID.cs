/// <summary>
/// Guide ids as stored in the seen list and the guide table; 0 to 6 are the forced new-user
/// guides.
/// </summary>
public enum GuideID
{
    InVaild = -1,
    FirstProductClick = 0,
    FirstProductClickAgain1 = 1,
    FirstProductClickAgain2 = 2,
    FirstProductClickAgain3 = 3,
    BuyFirstProduct = 4,
    BuyFirstProductAgain = 5,
    BuyManager = 6,
    BuySecondProduct = 7,
    ChangeBuyRate = 8,
    WatchAD = 9,
    Achievement = 10,
    MainLayerFirstAngelGuide = 11,
    MainLayerSecondAngelGuide = 12,
    AdventureAfricaGuide = 13,
    SlotsGuide = 14,
    GoldsGuide = 15,
    CashExpressGuide = 16
}
