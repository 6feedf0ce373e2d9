/*
 * SunburstControl is a WinForms control that draws hierarchical data as concentric rings. Nearly
 * every public member forwards to an InnerSunburst object. The base class gets that object by
 * calling CreateInnerHierarchicalControl and exposes it as InnerHierarchicalControl, and the
 * private Sunburst property casts it back. Data comes from the DataAdapter and colors come from
 * the Colorizer, and the inner object holds both. The private ShouldSerialize and Reset methods
 * follow the designer naming convention, so the property grid and the code serializer find them by
 * reflection to decide what to persist and what Reset restores.
 */
namespace DevExpress.XtraTreeMap {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using DevExpress.TreeMap;
    using DevExpress.TreeMap.Native;
    using DevExpress.Utils;
    using DevExpress.Utils.About;
    using DevExpress.Utils.Serializing;
    using DevExpress.XtraTreeMap.Design;
    using DevExpress.XtraTreeMap.Native;
    using DevExpress.XtraTreeMap.ToolboxIcons;
    using DevExpress.Utils.Base;
    #region SunburstControl
    [ComVisible(true)]
    [DXToolboxItem(true), ToolboxBitmap(typeof(ToolboxIconsRoot), "SunburstControl"), ToolboxTabName("DX.19.2: Data & Analytics")]
    [Designer("DevExpress.XtraTreeMap.Design.SunburstControlDesigner,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), Docking(DockingBehavior.Ask)]
    [Description("A control that visualizes data as Sunburst.")]
    [LicenseProvider(typeof(DevExpress.Utils.About.DXWinLicenseProvider))]
    public class SunburstControl : HierarchicalChartControlBase {
        /// <summary>
        /// Runs once, before the type is first used. The license is checked against TreeMapControl,
        /// not this class, and the about dialog opens when no license comes back or when it is a
        /// trial license.
        /// </summary>
        static SunburstControl() {
            DXLicense rdxLic = LicenseManager.Validate(typeof(TreeMapControl), 0) as DXLicense;
            if(rdxLic == null || rdxLic.LicType == DXLicenseType.Trial) {
                AboutHelper.ShowStatic(new ProductInfo(ProductKind.DXperienceWin, new ProductStringInfoWin("The XtraTreeMap Suite")));
            }
        }
        /// <summary>
        /// The cast holds only while CreateInnerHierarchicalControl returns an InnerSunburst. An
        /// override that returns another inner type makes every forwarding member throw
        /// InvalidCastException.
        /// </summary>
        InnerSunburst Sunburst { get { return (InnerSunburst)InnerHierarchicalControl; } }
        /// <summary>
        /// Two pixels on every side. The constructor applies it once, after the base constructor
        /// has built the inner control.
        /// </summary>
        readonly Padding defaultPadding = new Padding(2);
        #region Properties
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlShowCenterLabel")]
        [Category(SRCategoryNames.Appearance)]
        [DefaultValue(true)]
        [Obsolete("This property is obsolete now. Use SunburstCenterLabel.Visible instead.")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowCenterLabel {
            get { return Sunburst.ShowCenterLabel; }
            set { Sunburst.ShowCenterLabel = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlHighlightMode")]
        [Category(SRCategoryNames.Behavior)]
        [DefaultValue(SunburstHighlightMode.PathFromRoot)]
        public SunburstHighlightMode HighlightMode {
            get { return Sunburst.HighlightMode; }
            set { Sunburst.HighlightMode = value; }
        }
        /// <summary>
        /// Hole size as a percentage, 20 by default. The inner control keeps it within 0..100.
        /// </summary>
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlHoleRadiusPercent")]
        [Category(SRCategoryNames.Appearance)]
        [DefaultValue(20)]
        public int HoleRadiusPercent {
            get { return Sunburst.HoleRadiusPercent; }
            set { Sunburst.HoleRadiusPercent = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlStartAngle")]
        [Category(SRCategoryNames.Appearance)]
        [DefaultValue(0.0)]
        public double StartAngle { 
            get { return Sunburst.StartAngle;}
            set { Sunburst.StartAngle = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlSweepDirection")]
        [Category(SRCategoryNames.Appearance)]
        [DefaultValue(SunburstSweepDirection.Clockwise)]
        public SunburstSweepDirection SweepDirection {
            get { return Sunburst.SweepDirection; }
            set { Sunburst.SweepDirection = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlLabelTextPattern")]
        [Category(SRCategoryNames.Appearance)]
        [DefaultValue("{L}")]
        [Obsolete("This property is obsolete now. Use SunburstLabel.TextPattern instead.")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string LabelTextPattern {
            get { return Sunburst.LeafTextPattern; }
            set { Sunburst.LeafTextPattern = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlToolTipTextPattern")]
        [Category(SRCategoryNames.Appearance)]
        [DefaultValue("{L}: {V}")]
        public string ToolTipTextPattern {
            get { return Sunburst.ToolTipLeafPattern; }
            set { Sunburst.ToolTipLeafPattern = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlItemStyle")]
        [Category(SRCategoryNames.Appearance)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SunburstItemStyle ItemStyle { get { return Sunburst.ItemStyle; } }
        /// <summary>
        /// The designer finds this method by its name, and the style object itself decides whether
        /// anything needs to be written.
        /// </summary>
        bool ShouldSerializeItemStyle() { 
            return ItemStyle.ShouldSerialize();
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlCenterLabel")]
        [Category(SRCategoryNames.Appearance)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SunburstCenterLabel CenterLabel { get { return Sunburst.CenterLabel; } }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlDataAdapter")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("DevExpress.XtraTreeMap.Design.SunburstDataAdapterPickerEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
        [Category(SRCategoryNames.Data)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public ISunburstDataAdapter DataAdapter {
            get { return Sunburst.DataAdapter; }
            set { Sunburst.DataAdapter = value; }
        }
        /// <summary>
        /// Persisted only when an adapter is set, so a null adapter writes nothing, and
        /// ResetDataAdapter below returns the property to that null state.
        /// </summary>
        bool ShouldSerializeDataAdapter() {
            return DataAdapter != null;
        }
        void ResetDataAdapter() {
            DataAdapter = null;
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlColorizer")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("DevExpress.XtraTreeMap.Design.SunburstColorizerPickerEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
        [Category(SRCategoryNames.Appearance)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public ISunburstColorizer Colorizer {
            get { return Sunburst.Colorizer; }
            set { Sunburst.Colorizer = value; }
        }
        /// <summary>
        /// Unlike DataAdapter, the inner control decides whether the colorizer is persisted and
        /// what a reset restores, rather than a null check here.
        /// </summary>
        bool ShouldSerializeColorizer() { 
            return InnerHierarchicalControl.ShouldSerializeColorizer();
        }
        void ResetColorizer() {
            InnerHierarchicalControl.ResetColorizer();
        }
        [Category(SRCategoryNames.Appearance)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DevExpressXtraTreeMapLocalizedDescription("SunburstControlLabel")]
        public SunburstLabel Label { get { return Sunburst.Label; } }
        #endregion
        /// <summary>
        /// Called by the base class constructor, so this must not depend on any fields of this
        /// class.
        /// </summary>
        protected override InnerHierarchicalControlBase CreateInnerHierarchicalControl() {
            return new InnerSunburst(this);
        }
        public SunburstControl() {
            // The padding is applied when the control is created; false leaves out the repaint.
            Sunburst.SetPadding(defaultPadding, false);
        }
        /// <summary>
        /// Nothing is computed here; the result comes entirely from the inner sunburst.
        /// </summary>
        public SunburstHitInfo CalcHitInfo(Point point) { 
            return Sunburst.CalcHitInfo(point);
        }
        /// <summary>
        /// Returns the items from the innermost ring down to the given item, the item last.
        /// Use it together with the result of CalcHitInfo to find the ancestors of an item under
        /// the cursor.
        /// </summary>
        public List<ISunburstItem> GetItemPath(ISunburstItem item) {
            return Sunburst.GetItemPath(item);
        }
    }
    #endregion
}
