namespace DevExpress.XtraTreeMap.Native {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.TreeMap.Native;
    #region InnerHierarchicalControlBase
    public abstract class InnerHierarchicalControlBase {
        protected InnerHierarchicalControlBase(Control owner) {
            Owner = owner;
        }
        protected Control Owner { get; private set; }
        public void SetPadding(Padding padding, bool invalidate) {
            Owner.Padding = padding;
            if(invalidate) Owner.Invalidate();
        }
        public abstract bool ShouldSerializeColorizer();
        public abstract void ResetColorizer();
        public abstract void Paint(Graphics graphics);
        public abstract void MouseMove(Point point);
        public abstract void MouseLeave();
    }
    #endregion
    #region InnerSunburst
    public class InnerSunburst : InnerHierarchicalControlBase {
        class Segment {
            public ISunburstItem Item;
            public Segment Parent;
            public int Ring;
            public double Start;
            public double Sweep;
        }
        readonly ToolTip toolTip = new ToolTip();
        internal string ToolTipText = "";
        SunburstHighlightMode highlightMode = SunburstHighlightMode.PathFromRoot;
        int holeRadiusPercent = 20;
        double startAngle;
        SunburstSweepDirection sweepDirection = SunburstSweepDirection.Clockwise;
        string toolTipLeafPattern = "{L}: {V}";
        ISunburstDataAdapter dataAdapter;
        ISunburstColorizer colorizer;
        ISunburstItem hoveredItem;
        PointF center;
        float holeRadius, ringWidth;
        public InnerSunburst(SunburstControl owner) : base(owner) {
            ItemStyle = new SunburstItemStyle(owner.Invalidate);
            CenterLabel = new SunburstCenterLabel(owner.Invalidate);
            Label = new SunburstLabel(owner.Invalidate);
        }
        public SunburstHighlightMode HighlightMode {
            get { return highlightMode; }
            set { Set(ref highlightMode, value); }
        }
        public int HoleRadiusPercent {
            get { return holeRadiusPercent; }
            set { Set(ref holeRadiusPercent, Math.Max(0, Math.Min(100, value))); }
        }
        public double StartAngle {
            get { return startAngle; }
            set { Set(ref startAngle, value); }
        }
        public SunburstSweepDirection SweepDirection {
            get { return sweepDirection; }
            set { Set(ref sweepDirection, value); }
        }
        public string LeafTextPattern {
            get { return Label.TextPattern; }
            set { Label.TextPattern = value; }
        }
        public string ToolTipLeafPattern {
            get { return toolTipLeafPattern; }
            set { Set(ref toolTipLeafPattern, value); }
        }
        public bool ShowCenterLabel {
            get { return CenterLabel.Visible; }
            set { CenterLabel.Visible = value; }
        }
        public SunburstItemStyle ItemStyle { get; private set; }
        public SunburstCenterLabel CenterLabel { get; private set; }
        public SunburstLabel Label { get; private set; }
        public ISunburstDataAdapter DataAdapter {
            get { return dataAdapter; }
            set {
                if(dataAdapter != null) dataAdapter.Changed -= OnDataChanged;
                dataAdapter = value;
                if(dataAdapter != null) dataAdapter.Changed += OnDataChanged;
                Owner.Invalidate();
            }
        }
        public ISunburstColorizer Colorizer {
            get { return colorizer; }
            set { Set(ref colorizer, value); }
        }
        void Set<T>(ref T field, T value) {
            field = value;
            Owner.Invalidate();
        }
        int Direction { get { return sweepDirection == SunburstSweepDirection.Clockwise ? 1 : -1; } }
        void OnDataChanged(object sender, EventArgs e) {
            Owner.Invalidate();
        }
        public override bool ShouldSerializeColorizer() {
            return colorizer != null;
        }
        public override void ResetColorizer() {
            Colorizer = null;
        }
        static void AddSegments(List<Segment> segments, IList<IHierarchicalItem> items, Segment parent, int ring, double start, double sweep) {
            double total = 0;
            foreach(ISunburstItem item in items) total += Math.Max(0, item.Value);
            foreach(ISunburstItem item in items) {
                if(item.Value <= 0) continue;
                Segment segment = new Segment { Item = item, Parent = parent, Ring = ring, Start = start, Sweep = sweep * item.Value / total };
                segments.Add(segment);
                AddSegments(segments, item.Children, segment, ring + 1, start, segment.Sweep);
                start += segment.Sweep;
            }
        }
        List<Segment> CalcLayout() {
            Rectangle area = Owner.ClientRectangle;
            Padding padding = Owner.Padding;
            float width = area.Width - padding.Horizontal, height = area.Height - padding.Vertical;
            float outerRadius = Math.Max(0, Math.Min(width, height) / 2);
            center = new PointF(area.Left + padding.Left + width / 2, area.Top + padding.Top + height / 2);
            holeRadius = outerRadius * holeRadiusPercent / 100;
            List<Segment> segments = new List<Segment>();
            if(dataAdapter != null) AddSegments(segments, dataAdapter.Items, null, 0, 0, 360);
            int ringCount = 1;
            foreach(Segment segment in segments) ringCount = Math.Max(ringCount, segment.Ring + 1);
            ringWidth = (outerRadius - holeRadius) / ringCount;
            return segments;
        }
        static string FormatText(string pattern, ISunburstItem item) {
            return pattern.Replace("{V}", item.Value.ToString()).Replace("{L}", item.Label);
        }
        public override void Paint(Graphics graphics) {
            List<Segment> segments = CalcLayout();
            List<ISunburstItem> highlighted = highlightMode == SunburstHighlightMode.PathFromRoot ? GetItemPath(segments, hoveredItem) : new List<ISunburstItem>();
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using(Pen border = new Pen(ItemStyle.Border))
            using(Brush textBrush = new SolidBrush(Owner.ForeColor))
            using(StringFormat format = new StringFormat()) {
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                double total = 0;
                foreach(Segment segment in segments) {
                    if(segment.Ring == 0) total += segment.Item.Value;
                    if(ringWidth <= 0) continue;
                    float inner = holeRadius + segment.Ring * ringWidth, outer = inner + ringWidth, middle = inner + ringWidth / 2;
                    float angle = (float)(startAngle + Direction * segment.Start), sweep = (float)(Direction * segment.Sweep);
                    Color color = colorizer != null ? colorizer.GetItemColor(segment.Item) : ItemStyle.Fill;
                    using(GraphicsPath path = new GraphicsPath())
                    using(Brush fill = new SolidBrush(highlighted.Contains(segment.Item) ? ControlPaint.Light(color) : color)) {
                        path.AddArc(center.X - outer, center.Y - outer, 2 * outer, 2 * outer, angle, sweep);
                        if(inner > 0) path.AddArc(center.X - inner, center.Y - inner, 2 * inner, 2 * inner, angle + sweep, -sweep);
                        else path.AddLine(center, center);
                        path.CloseFigure();
                        graphics.FillPath(fill, path);
                        graphics.DrawPath(border, path);
                    }
                    double radians = (angle + sweep / 2) * Math.PI / 180;
                    PointF textCenter = new PointF(center.X + middle * (float)Math.Cos(radians), center.Y + middle * (float)Math.Sin(radians));
                    graphics.DrawString(FormatText(Label.TextPattern, segment.Item), Owner.Font, textBrush, textCenter, format);
                }
                if(CenterLabel.Visible) graphics.DrawString(total.ToString(), Owner.Font, textBrush, center, format);
            }
        }
        public SunburstHitInfo CalcHitInfo(Point point) {
            List<Segment> segments = CalcLayout();
            double dx = point.X - center.X, dy = point.Y - center.Y;
            double ring = Math.Floor((Math.Sqrt(dx * dx + dy * dy) - holeRadius) / ringWidth);
            double angle = Direction * (Math.Atan2(dy, dx) * 180 / Math.PI - startAngle);
            angle = (angle % 360 + 360) % 360;
            Segment hit = segments.Find(s => s.Ring == ring && angle >= s.Start && angle < s.Start + s.Sweep);
            return new SunburstHitInfo(hit == null ? null : hit.Item);
        }
        public List<ISunburstItem> GetItemPath(ISunburstItem item) {
            return GetItemPath(CalcLayout(), item);
        }
        static List<ISunburstItem> GetItemPath(List<Segment> segments, ISunburstItem item) {
            List<ISunburstItem> path = new List<ISunburstItem>();
            Segment segment = segments.Find(s => s.Item == item);
            for(; segment != null; segment = segment.Parent) path.Insert(0, segment.Item);
            return path;
        }
        public override void MouseMove(Point point) {
            ISunburstItem item = CalcHitInfo(point).Item;
            if(item != hoveredItem) SetHoveredItem(item, point);
        }
        public override void MouseLeave() {
            SetHoveredItem(null, Point.Empty);
        }
        void SetHoveredItem(ISunburstItem item, Point point) {
            hoveredItem = item;
            ToolTipText = item == null ? "" : FormatText(toolTipLeafPattern, item);
            if(item == null) toolTip.Hide(Owner);
            else toolTip.Show(ToolTipText, Owner, point.X, point.Y + 20);
            Owner.Invalidate();
        }
    }
    #endregion
    #region SunburstHierarchicalDataAdapterBehavior
    public class SunburstHierarchicalDataAdapterBehavior {
        readonly SunburstHierarchicalDataAdapter adapter;
        readonly ObservableCollection<SunburstHierarchicalDataMapping> mappings = new ObservableCollection<SunburstHierarchicalDataMapping>();
        object dataSource;
        public SunburstHierarchicalDataAdapterBehavior(SunburstHierarchicalDataAdapter adapter) {
            this.adapter = adapter;
            mappings.CollectionChanged += delegate { UpdateData(); };
        }
        public object DataSource {
            get { return dataSource; }
            set { dataSource = value; UpdateData(); }
        }
        public IList<SunburstHierarchicalDataMapping> Mappings { get { return mappings; } }
        public bool ShouldSerializeMappings() {
            return mappings.Count > 0;
        }
        public void ResetMappings() {
            mappings.Clear();
        }
        public void Assign(SunburstHierarchicalDataAdapterBehavior behavior) {
            DataSource = behavior.DataSource;
            mappings.Clear();
            foreach(SunburstHierarchicalDataMapping mapping in behavior.mappings) {
                mappings.Add(new SunburstHierarchicalDataMapping { Type = mapping.Type, LabelDataMember = mapping.LabelDataMember, ValueDataMember = mapping.ValueDataMember, ChildrenDataMember = mapping.ChildrenDataMember });
            }
        }
        void UpdateData() {
            adapter.InnerItems.Clear();
            IEnumerable roots = ListBindingHelper.GetList(dataSource) as IEnumerable;
            if(roots != null) AddItems(adapter.InnerItems, roots);
        }
        void AddItems(IList<IHierarchicalItem> items, IEnumerable objects) {
            foreach(object obj in objects) {
                SunburstHierarchicalDataMapping mapping = mappings.FirstOrDefault(m => m.Type == null || m.Type.IsInstanceOfType(obj));
                if(mapping == null) continue;
                SunburstItem item = new SunburstItem(Convert.ToDouble(GetMemberValue(obj, mapping.ValueDataMember)), GetMemberValue(obj, mapping.LabelDataMember), obj, null);
                IEnumerable children = GetMemberValue(obj, mapping.ChildrenDataMember) as IEnumerable;
                if(children != null) AddItems(item.Children, children);
                items.Add(item);
            }
        }
        static object GetMemberValue(object obj, string member) {
            return string.IsNullOrEmpty(member) ? null : TypeDescriptor.GetProperties(obj)[member].GetValue(obj);
        }
    }
    #endregion
    #region SRCategoryNames
    public static class SRCategoryNames {
        public const string Appearance = "Appearance";
        public const string Behavior = "Behavior";
        public const string Data = "Data";
    }
    #endregion
    #region SerializationUtils
    public static class SerializationUtils {
        public static Assembly ExecutingAssembly { get { return typeof(SerializationUtils).Assembly; } }
        public static string PublicNamespace { get { return typeof(SunburstControl).Namespace; } }
    }
    #endregion
}
