<%@ Page Language="C#" %>
<%@ Import Namespace="Telerik.Cms.Engine" %>
<%@ Register TagPrefix="v" Namespace="VELRONIA.WebControls" Assembly="VELRONIA" %>
<script runat="server">
void Add(string title, ContentStatus status, int daysOld)
{
    News.Manager.Add(new Hashtable { { "Title", title }, { "Status", status }, { "Publication_Date", DateTime.Today.AddDays(-daysOld) } });
}
void Page_Load()
{
    Add("Site relaunched", ContentStatus.Live, 7);
    Add("Opening hours", ContentStatus.Draft, 1);
    Add("Archive moved", ContentStatus.Live, 200);
}
</script>
<v:NewsViewExtender ID="News" runat="server" />
