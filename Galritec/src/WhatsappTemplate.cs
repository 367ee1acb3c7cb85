/// <summary>
/// Holds one template's name, category, content type, status, type, rejection reason, flows and
/// whether its category may change.
/// </summary>
public class WhatsappTemplate
{
    public bool allow_category_change { get; set; }

    public string category { get; set; }

    public string content_type { get; set; }

    public object flows { get; set; }

    public string name { get; set; }
    public string rejection_reason { get; set; }

    public string status { get; set; }

    public string type { get; set; }
}
