/// <summary>
/// How an adventure event dresses the main screen; id names its sprite folder.
/// </summary>
public class DecorationModel
{
    public int id;
    public string name;
    public string menu_btn_color;
    public string menu_text_color;
}
