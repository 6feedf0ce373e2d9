namespace SunburstExample {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.XtraTreeMap;
    #region Program
    static class Program {
        [STAThread]
        static void Main() {
            DataTable table = new DataTable();
            foreach(string column in new[] { "Region", "City", "Sales" }) table.Columns.Add(column);
            table.Rows.Add("North", "Oslo", 40);
            table.Rows.Add("North", "Riga", 25);
            table.Rows.Add("South", "Rome", 30);
            SunburstFlatDataAdapter adapter = new SunburstFlatDataAdapter { DataSource = table, LabelDataMember = "City", ValueDataMember = "Sales" };
            adapter.GroupDataMembers.Add("Region");
            Form form = new Form { ClientSize = new System.Drawing.Size(480, 480) };
            form.Controls.Add(new SunburstControl { Dock = DockStyle.Fill, DataAdapter = adapter });
            Application.Run(form);
        }
    }
    #endregion
}
