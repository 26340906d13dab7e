// Stand-in for the commercial Telerik.Web.UI grid control, which no registry here serves.
// The framework's own GridView does the real work: binding, generated columns, rows and view state.
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadGrid : GridView
    {
    }
}
