/*
 * SunburstHierarchicalDataAdapter binds a data source to sunburst items through a list of
 * SunburstHierarchicalDataMapping entries. The data source, the mappings and their persistence all
 * live in a SunburstHierarchicalDataAdapterBehavior created in the constructor. The public members
 * and the ShouldSerialize and Reset pair only forward to it. Assign copies the base state and then
 * the behavior state.
 */
namespace DevExpress.XtraTreeMap {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using DevExpress.Utils;
    using DevExpress.XtraTreeMap.Design;
    using DevExpress.TreeMap.Native;
    using DevExpress.XtraTreeMap.Native;
    using DevExpress.Utils.Serializing;
    using DevExpress.Utils.Serializing.Helpers;
    #region SunburstHierarchicalDataAdapter
    public class SunburstHierarchicalDataAdapter : SunburstDataAdapterBase {
        /// <summary>
        /// Created once and never replaced, and Assign copies another adapter's state into it.
        /// </summary>
        readonly SunburstHierarchicalDataAdapterBehavior behavior;
        [AttributeProvider(typeof(IListSource))]
        [Category(SRCategoryNames.Data)]
        [DefaultValue(null)]
        [DevExpressXtraTreeMapLocalizedDescription("SunburstHierarchicalDataAdapterDataSource")]
        public object DataSource {
            get { return behavior.DataSource; }
            set { behavior.DataSource = value; }
        }
        [DevExpressXtraTreeMapLocalizedDescription("SunburstHierarchicalDataAdapterMappings")]
        [Editor("DevExpress.XtraTreeMap.Design.SunburstMappingEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [XtraSerializableProperty(XtraSerializationVisibility.Collection, true)]
        public IList<SunburstHierarchicalDataMapping> Mappings { get { return behavior.Mappings; } }
        /// <summary>
        /// The designer finds this method by its name. The behavior decides whether the mappings
        /// need writing and what a reset restores.
        /// </summary>
        bool ShouldSerializeMappings() {
            return behavior.ShouldSerializeMappings();
        }
        void ResetMappings() {
            behavior.ResetMappings();
        }
        public SunburstHierarchicalDataAdapter() {
            behavior = new SunburstHierarchicalDataAdapterBehavior(this);
        }
        protected override SunburstElement CreateObject() {
            return new SunburstHierarchicalDataAdapter();
        }
        /// <summary>
        /// The mappings and data source are copied only from another hierarchical adapter. From any
        /// other type, only the base part is copied.
        /// </summary>
        public override void Assign(SunburstElement obj) {
            base.Assign(obj);
            SunburstHierarchicalDataAdapter hierarchicalAdapter = obj as SunburstHierarchicalDataAdapter;
            if(hierarchicalAdapter != null) behavior.Assign(hierarchicalAdapter.behavior);
        }
    }
    #endregion
}
