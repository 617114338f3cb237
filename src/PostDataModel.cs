/// <summary>
/// Wrapper pairing a delivery stream name with a record JSON string.
/// </summary>
public class PostDataModel
{
    public string DeliveryStreamName;
    public string Record;

    public PostDataModel()
    {

    }
}
