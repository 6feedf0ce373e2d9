/*
 * Tests a sunburst chart control through TestSunburst, a 200×200 subclass that is also its own
 * colorizer and exposes helpers to simulate hovering, sample rendered pixels and read hit-test
 * label paths. Each test feeds the control from an item storage, a flat DataSet adapter or a
 * hierarchical adapter with type mappings. It then checks rendering, hit testing, designer
 * serialization and cloning at fixed pixel coordinates. Test parallelization is turned off, so
 * tests that read Application.OpenForms or draw controls run one at a time.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
namespace Sunburst.Tests {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils.Serializing;
    using DevExpress.XtraTreeMap;
    using DevExpress.XtraTreeMap.Native;
    using Xunit;
    #region TestSunburst
    // Two rings: (166, 124) is in the first outer segment, (138, 114) the first inner one.
    class TestSunburst : SunburstControl, ISunburstColorizer {
        /// <summary>
        /// The fixed 200×200 size is what makes the hard-coded coordinates in the tests land on the
        /// same segments.
        /// </summary>
        public TestSunburst(ISunburstDataAdapter adapter) {
            Size = new Size(200, 200);
            DataAdapter = adapter;
        }
        /// <summary>
        /// Colors only the label "a" red, so an inner group labelled "Ga" still gets blue; this has
        /// effect only once Colorizer is assigned.
        /// </summary>
        public Color GetItemColor(ISunburstItem item) {
            return item.Label == "a" ? Color.Red : Color.Blue;
        }
        /// <summary>
        /// The move goes to (166, 124), the first outer segment. The result is read from the inner
        /// control's tooltip, which relies on InnerHierarchicalControl being an InnerSunburst.
        /// </summary>
        public string Hover(bool leave) {
            if(leave) OnMouseLeave(EventArgs.Empty);
            else OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 166, 124, 0));
            return ((InnerSunburst)InnerHierarchicalControl).ToolTipText;
        }
        /// <summary>
        /// Takes flat x,y pairs, so (166, 124, 138, 114) samples two pixels and an odd trailing
        /// value is dropped by the integer division. GetPixel returns unnamed colors, whose Name is
        /// eight hex ARGB digits such as "ffff0000".
        /// </summary>
        public string PixelsAt(params int[] xy) {
            using(Bitmap bitmap = new Bitmap(200, 200)) {
                DrawToBitmap(bitmap, ClientRectangle);
                return string.Join(" ", Enumerable.Range(0, xy.Length / 2).Select(i => bitmap.GetPixel(xy[2 * i], xy[2 * i + 1]).Name));
            }
        }
        /// <summary>
        /// Joins the labels of the hit item's path from root to leaf with "/", giving for example
        /// "Gc/cc".
        /// </summary>
        public string LabelsAt(int x, int y) {
            return string.Join("/", GetItemPath(CalcHitInfo(new Point(x, y)).Item).Select(item => item.Label));
        }
    }
    #endregion
    #region SunburstTests
    public class SunburstTests {
        /// <summary>
        /// Builds groups "Ga" and "Gc", each with two leaves labelled name and name doubled; the
        /// first constructor argument is 0 for groups and 1 for leaves.
        /// </summary>
        static SunburstItemStorage CreateStorage() {
            SunburstItemStorage storage = new SunburstItemStorage();
            foreach(string name in new[] { "a", "c" }) {
                SunburstItem group = new SunburstItem(0, "G" + name, null, name);
                group.Children.Add(new SunburstItem(1, name, null, null));
                group.Children.Add(new SunburstItem(1, name + name, null, null));
                storage.Items.Add(group);
            }
            return storage;
        }
        [Fact]
        public void FirstControlShowsTrialAboutWindowAndAnswersHitInfoAndItemPath() {
            TestSunburst control = new TestSunburst(CreateStorage());
            Assert.Contains(Application.OpenForms.Cast<Form>(), form => form.Text == "The XtraTreeMap Suite");
            // The point (166, 76) falls on the second leaf of the second group.
            Assert.Equal("Gc/cc", control.LabelsAt(166, 76));
            // Both the centre, which lies in the hole, and the far corner must give no item,
            // because the ?? only yields null when both sides are null.
            Assert.Null(control.CalcHitInfo(new Point(100, 100)).Item ?? control.CalcHitInfo(new Point(1, 1)).Item);
            // An item that is not in the storage has an empty path.
            Assert.Empty(control.GetItemPath(new SunburstItem()));
        }
        [Fact]
        public void DrawsRingsInColorizerColorsFromStartAngleInSweepDirection() {
            TestSunburst control = new TestSunburst(CreateStorage());
            control.Colorizer = control;
            // Expects the outer leaf "a" in red, its group "Ga" in blue and the hole at (100, 85)
            // in the background color, written as lowercase hex to match the Name format.
            Assert.Equal("ffff0000 ff0000ff " + control.BackColor.ToArgb().ToString("x"), control.PixelsAt(166, 124, 138, 114, 100, 85));
            control.SweepDirection = SunburstSweepDirection.Counterclockwise;
            // Counterclockwise from 180 mirrors the layout, so the red leaf moves from x = 166 to
            // 200 − 166 = 34.
            control.StartAngle = 180;
            Assert.Equal("ffff0000", control.PixelsAt(34, 124));
        }
        [Fact]
        public void SettingsStayInRangeForwardAndSerializeThroughDesignerHooks() {
            TestSunburst control = new TestSunburst(CreateStorage());
            // A percent above the range is clamped to 100.
            control.HoleRadiusPercent = 150;
#pragma warning disable 618
            // These obsolete properties forward to CenterLabel.Visible and Label.TextPattern;
            // warning 618 is silenced around them.
            control.ShowCenterLabel = false;
            control.LabelTextPattern = "{V}";
#pragma warning restore 618
            Assert.Equal("100 False {V}", control.HoleRadiusPercent + " " + control.CenterLabel.Visible + " " + control.Label.TextPattern);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
            // Default colorizer and item style must not be serialized.
            Assert.False(properties["Colorizer"].ShouldSerializeValue(control) || properties["ItemStyle"].ShouldSerializeValue(control));
            control.Colorizer = control;
            control.ItemStyle.Fill = Color.Green;
            Assert.True(properties["DataAdapter"].ShouldSerializeValue(control) && properties["Colorizer"].ShouldSerializeValue(control) && properties["ItemStyle"].ShouldSerializeValue(control));
            properties["DataAdapter"].ResetValue(control);
            properties["Colorizer"].ResetValue(control);
            // After the resets both values are null, so the coalesced result is null.
            Assert.Null(control.DataAdapter ?? (object)control.Colorizer);
        }
        [Fact]
        public void HoverHighlightsPathAndShowsToolTip() {
            TestSunburst control = new TestSunburst(CreateStorage());
            new Form().Controls.Add(control);
            // plain holds two eight-digit colors separated by a space, and light is the
            // highlighted fill.
            string plain = control.PixelsAt(166, 124, 76, 166), light = ControlPaint.Light(control.ItemStyle.Fill).Name;
            Assert.Equal("a: 1", control.Hover(false));
            // Hovering lights the whole path, both leaf and group. (76, 166) lies outside that
            // path, so it keeps the color plain.Substring(8) extracts, including its leading
            // space.
            Assert.Equal(light + " " + light + plain.Substring(8), control.PixelsAt(166, 124, 138, 114, 76, 166));
            // Leaving clears the tooltip to an empty string.
            Assert.Equal("", control.Hover(true));
            Assert.Equal(plain, control.PixelsAt(166, 124, 76, 166));
            // With highlighting off, hovering leaves every sampled pixel unchanged.
            control.HighlightMode = SunburstHighlightMode.None;
            control.Hover(false);
            Assert.Equal(plain, control.PixelsAt(166, 124, 76, 166));
        }
        [Fact]
        public void ItemStorageRestoresItemsByTypeNameInSavedOrder() {
            SunburstItemStorage storage = new SunburstItemStorage();
            // Restoring goes through the deserialization interface: CreateCollectionItem builds
            // the item from the TypeName child, and SetIndexCollectionItem appends it.
            IXtraSupportDeserializeCollectionItem restore = storage;
            foreach(double value in new[] { 2.0, 1.0 }) {
                XtraPropertyInfo info = new XtraPropertyInfo("Item", null);
                info.ChildProperties.Add(new XtraPropertyInfo("TypeName", "SunburstItem"));
                info.Value = restore.CreateCollectionItem("Items", new XtraItemEventArgs(info));
                ((SunburstItem)info.Value).Value = value;
                restore.SetIndexCollectionItem("Items", new XtraSetItemIndexEventArgs(info));
            }
            // Items keep the order they were restored in, 2 then 1, not sorted by value.
            Assert.Equal(new[] { 2.0, 1.0 }, storage.Items.Cast<ISunburstItem>().Select(item => item.Value));
            // A property value that is a string rather than an item fails the cast.
            Assert.Throws<InvalidCastException>(() => restore.SetIndexCollectionItem("Items", new XtraSetItemIndexEventArgs(new XtraPropertyInfo("Item", ""))));
        }
        [Fact]
        public void FlatAdapterGroupsRowsByColumnsAndClones() {
            DataSet dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add("Sales");
            // Columns added by name are string typed, so the Sales values arrive as text.
            foreach(string column in new[] { "Region", "Country", "Name", "Sales" }) table.Columns.Add(column);
            foreach(string row in new[] { "East DE a 1", "East FR b 2", "West US c 3" }) table.Rows.Add(row.Split(' '));
            SunburstFlatDataAdapter adapter = new SunburstFlatDataAdapter { DataSource = dataSet, DataMember = "Sales", ValueDataMember = "Sales", LabelDataMember = "Name" };
            // The semicolon list groups rows first by Region, then by Country.
            adapter.GroupDataMembersSerializable = "Region;Country";
            TestSunburst control = new TestSunburst(adapter);
            Assert.Equal("East/DE/a", control.LabelsAt(190, 110));
            // The point (130, 110) hits West/US/c, whose text value "3" is read as the number 3.
            Assert.Equal(3, control.CalcHitInfo(new Point(130, 110)).Item.Value);
            // Each leaf's Tag is a DataRowView over its source row.
            Assert.Same(table.Rows[0], ((DataRowView)control.CalcHitInfo(new Point(190, 110)).Item.Tag).Row);
            SunburstFlatDataAdapter clone = (SunburstFlatDataAdapter)adapter.Clone();
            Assert.Equal(new object[] { dataSet, "Sales", "Sales", "Name", "Region;Country" }, new object[] { clone.DataSource, clone.DataMember, clone.ValueDataMember, clone.LabelDataMember, clone.GroupDataMembersSerializable });
            // The grid item gives the converter a context that points at the adapter.
            ITypeDescriptorContext context = (ITypeDescriptorContext)new PropertyGrid { SelectedObject = adapter }.SelectedGridItem;
            // The standard values are the table's four columns.
            Assert.Equal(4, TypeDescriptor.GetProperties(adapter)["ValueDataMember"].Converter.GetStandardValues(context).Count);
            bool invalidated = false;
            // The handle is created first so that invalidation raises the event.
            control.CreateControl();
            control.Invalidated += delegate { invalidated = true; };
            adapter.GroupDataMembersSerializable = "";
            Assert.True(invalidated);
            // Without group members the chart is flat, and the first segment is the single row
            // "a".
            Assert.Equal("a", control.LabelsAt(166, 124));
            adapter.ValueDataMember = "Missing";
            // A value column that does not exist yields no items, so the path is empty.
            Assert.Equal("", control.LabelsAt(166, 124));
        }
        [Fact]
        public void HierarchicalAdapterBuildsTreeThroughMappingsAndClones() {
            SunburstHierarchicalDataAdapter adapter = new SunburstHierarchicalDataAdapter();
            // Tuple<string, object[]> rows take their children from Item2, while Tuple<string,
            // int> rows are leaves with values.
            adapter.Mappings.Add(new SunburstHierarchicalDataMapping { Type = typeof(Tuple<string, object[]>), LabelDataMember = "Item1", ChildrenDataMember = "Item2" });
            adapter.Mappings.Add(new SunburstHierarchicalDataMapping { Type = typeof(Tuple<string, int>), LabelDataMember = "Item1", ValueDataMember = "Item2" });
            // The Version element matches no mapping; the checks below expect R's segments to be
            // only a and b.
            adapter.DataSource = new[] { Tuple.Create("R", new object[] { Tuple.Create("a", 1), new Version(), Tuple.Create("b", 1) }), Tuple.Create("S", new object[] { Tuple.Create("c", 2) }) };
            TestSunburst control = new TestSunburst(adapter);
            Assert.Equal("R/a R/b", control.LabelsAt(166, 124) + " " + control.LabelsAt(76, 166));
            SunburstHierarchicalDataAdapter clone = (SunburstHierarchicalDataAdapter)adapter.Clone();
            // The clone shares the data source and copies mapping values.
            Assert.Equal(new object[] { adapter.DataSource, "Item2" }, new object[] { clone.DataSource, clone.Mappings[1].ValueDataMember });
            PropertyDescriptor mappings = TypeDescriptor.GetProperties(adapter)["Mappings"];
            Assert.True(mappings.ShouldSerializeValue(adapter));
            // Resetting clears the mappings, so the chart shows no items.
            mappings.ResetValue(adapter);
            Assert.Equal("", control.LabelsAt(166, 124));
        }
    }
    #endregion
}
