/// <summary>
/// Pairs a numeric ID with display text; ToString returns Text, so list controls show the text.
/// </summary>
public class ComboBoxItem
{
    public int ID { get; set; }
    public string Text { get; set; }

    public ComboBoxItem()
    {
    }

    public ComboBoxItem(int id, string text)
    {
        ID = id;
        Text = text;
    }

    public override string ToString()
    {
        return Text;
    }
}
