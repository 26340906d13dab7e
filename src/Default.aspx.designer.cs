namespace TicketID_176186
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager scriptManager1;

        protected global::Telerik.Web.UI.RadGrid radGridTest;
    }
}
