namespace DevExpress.TreeMap {
    using System.Collections.ObjectModel;
    #region GroupDataMemberCollection
    public class GroupDataMemberCollection : ObservableCollection<string> {
    }
    #endregion
}
namespace DevExpress.TreeMap.Native {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    #region IHierarchicalItem
    public interface IHierarchicalItem {
        object Group { get; }
        IList<IHierarchicalItem> Children { get; }
    }
    #endregion
    #region IFlatDataAdapter
    public interface IFlatDataAdapter {
        IList<IHierarchicalItem> Items { get; }
        IHierarchicalItem CreateItem(double value, object labelObject, object tag);
        IHierarchicalItem CreateGroupItem(int groupLevel, object labelObject, object tag);
        void UpdateData();
        IEnumerable<string> Groups { get; }
    }
    #endregion
    #region IDataSourceProvider
    public interface IDataSourceProvider {
        object DataSource { get; }
        string DataMember { get; }
    }
    #endregion
    #region FlatDataAdapterBehavior
    public class FlatDataAdapterBehavior<T> where T : IHierarchicalItem {
        readonly IFlatDataAdapter adapter;
        readonly GroupController groupController;
        object dataSource;
        string dataMember = "", valueDataMember = "", labelDataMember = "";
        public FlatDataAdapterBehavior(IFlatDataAdapter adapter, GroupController groupController) {
            this.adapter = adapter;
            this.groupController = groupController;
            GroupDataMembers = new GroupDataMemberCollection();
            GroupDataMembers.CollectionChanged += delegate { adapter.UpdateData(); };
        }
        public object DataSource {
            get { return dataSource; }
            set { Set(ref dataSource, value); }
        }
        public string DataMember {
            get { return dataMember; }
            set { Set(ref dataMember, value); }
        }
        public string ValueDataMember {
            get { return valueDataMember; }
            set { Set(ref valueDataMember, value); }
        }
        public string LabelDataMember {
            get { return labelDataMember; }
            set { Set(ref labelDataMember, value); }
        }
        public GroupDataMemberCollection GroupDataMembers { get; private set; }
        public string GroupDataMembersSerializable {
            get { return string.Join(";", GroupDataMembers); }
            set {
                GroupDataMembers.Clear();
                if(string.IsNullOrEmpty(value)) return;
                foreach(string member in value.Split(';')) GroupDataMembers.Add(member);
            }
        }
        void Set<TValue>(ref TValue field, TValue value) {
            field = value;
            adapter.UpdateData();
        }
        public void UpdateData() {
            adapter.Items.Clear();
            if(dataSource == null) return;
            IEnumerable rows = (IEnumerable)ListBindingHelper.GetList(dataSource, dataMember);
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(rows);
            PropertyDescriptor valueProperty = properties.Find(valueDataMember, true);
            if(valueProperty == null) return;
            PropertyDescriptor labelProperty = properties.Find(labelDataMember, true);
            foreach(object row in rows) {
                object label = labelProperty == null ? null : labelProperty.GetValue(row);
                groupController.GetGroupChildren(row, properties).Add(adapter.CreateItem(Convert.ToDouble(valueProperty.GetValue(row)), label, row));
            }
        }
        public void Assign(FlatDataAdapterBehavior<T> behavior) {
            DataSource = behavior.DataSource;
            DataMember = behavior.DataMember;
            ValueDataMember = behavior.ValueDataMember;
            LabelDataMember = behavior.LabelDataMember;
            GroupDataMembersSerializable = behavior.GroupDataMembersSerializable;
        }
    }
    #endregion
    #region GroupController
    public class GroupController {
        readonly IFlatDataAdapter adapter;
        public GroupController(IFlatDataAdapter adapter) {
            this.adapter = adapter;
        }
        public IList<IHierarchicalItem> GetGroupChildren(object row, PropertyDescriptorCollection properties) {
            IList<IHierarchicalItem> children = adapter.Items;
            int level = 0;
            foreach(string groupDataMember in adapter.Groups) {
                IHierarchicalItem group = adapter.CreateGroupItem(level++, properties.Find(groupDataMember, true).GetValue(row), row);
                IHierarchicalItem existing = children.FirstOrDefault(sibling => Equals(sibling.Group, group.Group));
                if(existing != null) group = existing;
                else children.Add(group);
                children = group.Children;
            }
            return children;
        }
    }
    #endregion
}
