/*
 * SunburstItemStorage holds sunburst items directly in its Items collection instead of reading
 * them from a data source. Items exposes the base InnerItems list as a SunburstItemCollection. The
 * IXtraSupportDeserializeCollectionItem members let the Xtra serializer rebuild it:
 * CreateCollectionItem builds each stored item, and SetIndexCollectionItem adds it.
 */
namespace DevExpress.XtraTreeMap {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using DevExpress.Utils.Design;
    using DevExpress.Utils.Serializing;
    using DevExpress.Utils.Serializing.Helpers;
    using DevExpress.XtraTreeMap.Design;
    using DevExpress.XtraTreeMap.Native;
    #region SunburstItemStorage
    public class SunburstItemStorage : SunburstDataAdapterBase, IXtraSupportDeserializeCollectionItem {
        [DevExpressXtraTreeMapLocalizedDescription("SunburstItemStorageItems")]
        [TypeConverter(typeof(CollectionTypeConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("DevExpress.XtraTreeMap.Design.SunburstItemCollectionEditor,DevExpress.XtraTreeMap.v19.2.Design, Version=19.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
        [XtraSerializableProperty(XtraSerializationVisibility.Collection, true)]
        public SunburstItemCollection Items { get { return (SunburstItemCollection)InnerItems; } }
        object IXtraSupportDeserializeCollectionItem.CreateCollectionItem(string propertyName, XtraItemEventArgs e) {
            // The item type is resolved from the serialized data within this assembly's public
            // namespace.
            return XtraSerializingUtils.GetContentPropertyInstance(e, SerializationUtils.ExecutingAssembly, SerializationUtils.PublicNamespace);
        }
        void IXtraSupportDeserializeCollectionItem.SetIndexCollectionItem(string propertyName, XtraSetItemIndexEventArgs e) {
            // Appends rather than inserting at an index, so items come back in the order they are
            // restored. A restored value that is not a SunburstItem makes the cast throw.
            Items.Add((SunburstItem)e.Item.Value);
        }
        /// <summary>
        /// Returns a new, empty storage of exactly this type.
        /// </summary>
        protected override SunburstElement CreateObject() {
            return new SunburstItemStorage();
        }
    }
    #endregion
}
