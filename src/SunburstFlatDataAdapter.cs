/*
 * SunburstFlatDataAdapter binds a flat, row-based data source to sunburst items, using the columns
 * named by ValueDataMember, LabelDataMember and GroupDataMembers. The constructor creates a
 * FlatDataAdapterBehavior with this adapter and a GroupController, and that behavior holds all the
 * settings. The explicitly implemented IFlatDataAdapter members give the behavior the InnerItems
 * list, the group column names and factories for leaf and group items. UpdateData hands the
 * rebuild back to the behavior. Assign copies the base state first and then the behavior state.
 */
namespace DevExpress.XtraTreeMap {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.Utils.Serializing;
    using DevExpress.TreeMap;
    using DevExpress.TreeMap.Native;
    using DevExpress.XtraTreeMap.Native;
    #region SunburstFlatDataAdapter
    public class SunburstFlatDataAdapter : SunburstDataAdapterBase, IFlatDataAdapter, IDataSourceProvider {
        /// <summary>
        /// Created once in the constructor and never replaced. Assign copies another adapter's
        /// state into it, so it stays tied to this instance.
        /// </summary>
        readonly FlatDataAdapterBehavior<SunburstItem> behavior;
        [AttributeProvider(typeof(IListSource))]
        [Category(SRCategoryNames.Data)]
        [DefaultValue(null)]
        [DevExpressXtraTreeMapLocalizedDescription("SunburstFlatDataAdapterDataSource")]
        public object DataSource {
            get { return behavior.DataSource; }
            set { behavior.DataSource = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstFlatDataAdapterDataMember")]
        [Category(SRCategoryNames.Data)]
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [XtraSerializableProperty]
        public string DataMember {
            get { return behavior.DataMember; }
            set { behavior.DataMember = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstFlatDataAdapterValueDataMember")]
        [Category(SRCategoryNames.Data)]
        [DefaultValue("")]
        [XtraSerializableProperty]
        [Editor("DevExpress.XtraTreeMap.Design.DataMemberEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(TreeMapFlatDataAdapter.MapColumnNameConverter))]
        public string ValueDataMember {
            get { return behavior.ValueDataMember; }
            set { behavior.ValueDataMember = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstFlatDataAdapterLabelDataMember")]
        [Category(SRCategoryNames.Data)]
        [DefaultValue("")]
        [XtraSerializableProperty]
        [Editor("DevExpress.XtraTreeMap.Design.DataMemberEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(TreeMapFlatDataAdapter.MapColumnNameConverter))]
        public string LabelDataMember {
            get { return behavior.LabelDataMember; }
            set { behavior.LabelDataMember = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstFlatDataAdapterGroupDataMembers")]
        [Editor("DevExpress.XtraTreeMap.Design.StringCollectionEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
        public GroupDataMemberCollection GroupDataMembers {
            get { return behavior.GroupDataMembers; }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [NonTestableProperty]
        [XtraSerializableProperty]
        [DefaultValue("")]
        public string GroupDataMembersSerializable {
            get { return behavior.GroupDataMembersSerializable; }
            set { behavior.GroupDataMembersSerializable = value; }
        }
        public SunburstFlatDataAdapter() {
            behavior = new FlatDataAdapterBehavior<SunburstItem>(this, new GroupController(this));
        }
        IList<IHierarchicalItem> IFlatDataAdapter.Items { get { return InnerItems; } }
        /// <summary>
        /// Leaf factory. The fourth argument stays null, which is how leaf items differ from the
        /// group items built below.
        /// </summary>
        IHierarchicalItem IFlatDataAdapter.CreateItem(double value, object labelObject, object tag) {
            return new SunburstItem(value, labelObject, tag, null);
        }
        /// <summary>
        /// Group factory. The label first passes through EditGroupLabel, and the result is used
        /// both as the label and as the fourth argument, with the value starting at 0. For example,
        /// level 1 with the label "East" and no override gives an item labeled "East" with value 0.
        /// </summary>
        IHierarchicalItem IFlatDataAdapter.CreateGroupItem(int groupLevel, object labelObject, object tag) {
            object group = EditGroupLabel(groupLevel, labelObject);
            return new SunburstItem(0, group, tag, group);
        }
        void IFlatDataAdapter.UpdateData() {
            behavior.UpdateData();
        }
        IEnumerable<string> IFlatDataAdapter.Groups { get { return behavior.GroupDataMembers; } }
        /// <summary>
        /// Returns a fresh adapter of exactly this type, so a subclass that does not override it
        /// gets a plain SunburstFlatDataAdapter.
        /// </summary>
        protected override SunburstElement CreateObject() {
            return new SunburstFlatDataAdapter();
        }
        /// <summary>
        /// An extension point called for each group item with its group level and label. The
        /// default returns the label unchanged.
        /// </summary>
        protected virtual object EditGroupLabel(int groupLevel, object labelObject) {
            return labelObject;
        }
        /// <summary>
        /// Base state is copied first. The behavior settings are copied only when the source is
        /// also a flat adapter, so any other adapter type leaves them unchanged.
        /// </summary>
        public override void Assign(SunburstElement obj) {
            base.Assign(obj);
            SunburstFlatDataAdapter flatAdapter = obj as SunburstFlatDataAdapter;
            if(flatAdapter != null) behavior.Assign(flatAdapter.behavior);
        }
    }
    #endregion
}
