/*
 * Builds an in-memory table of eight string columns and three sample rows, and binds it to the
 * Telerik grid. Page_Load calls BindRadGrid, which reads TFields; TFields fills its rows lazily,
 * using NextPrimKey for the IDs. The table and counter are instance fields, so they are rebuilt
 * from scratch on every request.
 */
using System;
using System.Data;
using Telerik.Web.UI;

namespace TicketID_176186
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The first load always binds. A postback rebinds only when the grid's view state is
            // off, because the grid then has no saved rows to restore.
            if (!IsPostBack)
            {
                BindRadGrid();
            }
            else if(!radGridTest.EnableViewState)
            {
                this.BindRadGrid();
            }
        }

        private void BindRadGrid()
        {
           this.radGridTest.DataSource = this.TFields;
           this.radGridTest.DataBind();
        }

        private DataTable a_tbFields = null;
        /// <summary>
        /// Builds the table on first access and caches it in a_tbFields, so later reads in the same
        /// request return the same rows.
        /// </summary>
        public DataTable TFields
        {
            get {
                if (a_tbFields == null)
                {
                    a_tbFields = new DataTable("TESTTABLE");
                    a_tbFields.Columns.Add("ID", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("Name", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("Value", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("State", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("Message", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("MetaData", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("Variables", System.Type.GetType("System.String"));
                    a_tbFields.Columns.Add("OrgValue", System.Type.GetType("System.String"));

                    // Making ID the primary key means a second row with an existing ID makes
                    // Rows.Add throw.
                    DataColumn[] keys = new DataColumn[1];
                    keys[0] = a_tbFields.Columns["ID"];
                    a_tbFields.PrimaryKey = keys;

                    DataRow row = a_tbFields.NewRow();
                    // NextPrimKey returns its value and then increments it, so the three rows get
                    // IDs "0", "1" and "2".
                    row["ID"] = NextPrimKey.ToString();
                    row["Name"] = "N1111";
                    row["Value"] = "V1111";
                    row["State"] = "S1111";
                    row["Message"] = "M1111";
                    row["MetaData"] = "W1111";
                    row["Variables"] = "V1111";
                    row["OrgValue"] = "O1111";
                    // Reading TFields here does not rebuild the table, because a_tbFields is
                    // already assigned.
                    TFields.Rows.Add(row);

                    row = a_tbFields.NewRow();
                    row["ID"] = NextPrimKey.ToString();
                    row["Name"] = "N2222";
                    row["Value"] = "V2222";
                    row["State"] = "S2222";
                    row["Message"] = "M2222";
                    row["MetaData"] = "W2222";
                    row["Variables"] = "V2222";
                    row["OrgValue"] = "O2222";
                    TFields.Rows.Add(row);

                    row = a_tbFields.NewRow();
                    row["ID"] = NextPrimKey.ToString();
                    row["Name"] = "N3333";
                    row["Value"] = "V3333";
                    row["State"] = "S3333";
                    row["Message"] = "M3333";
                    row["MetaData"] = "W3333";
                    row["Variables"] = "V3333";
                    row["OrgValue"] = "O3333";
                    TFields.Rows.Add(row);
                }
                return a_tbFields;
            }
        }

        private int a_oNextPrimKey = 0;
        public int NextPrimKey
        {
            // This getter is a post-increment, so every read advances the counter. The setter can
            // reset it to another starting value.
            get { return a_oNextPrimKey++; }
            set { a_oNextPrimKey = value; }
        }
    }
}
