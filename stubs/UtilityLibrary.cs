// Stand-in for the outside utility library that the control's files use: only the members they call.
namespace DevExpress.Utils {
    using System;
    using System.ComponentModel;
    #region DXToolboxItemAttribute
    public class DXToolboxItemAttribute : ToolboxItemAttribute {
        public DXToolboxItemAttribute(bool defaultType) : base(defaultType) {
        }
    }
    #endregion
    #region ToolboxTabNameAttribute
    public class ToolboxTabNameAttribute : Attribute {
        public ToolboxTabNameAttribute(string tabName) {
        }
    }
    #endregion
}
namespace DevExpress.Utils.Base {
}
namespace DevExpress.Utils.Design {
    using System.ComponentModel;
    #region CollectionTypeConverter
    public class CollectionTypeConverter : CollectionConverter {
    }
    #endregion
}
namespace DevExpress.Utils.About {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    #region DXLicenseType
    public enum DXLicenseType { Trial }
    #endregion
    #region DXLicense
    public class DXLicense : License {
        public DXLicenseType LicType { get { return DXLicenseType.Trial; } }
        public override string LicenseKey { get { return ""; } }
        public override void Dispose() {
        }
    }
    #endregion
    #region DXWinLicenseProvider
    // There is no licence here: every request gets a trial licence, and nothing can change that.
    public class DXWinLicenseProvider : LicenseProvider {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            return new DXLicense();
        }
    }
    #endregion
    #region ProductKind
    public enum ProductKind { DXperienceWin }
    #endregion
    #region ProductStringInfoWin
    public class ProductStringInfoWin {
        internal readonly string ProductName;
        public ProductStringInfoWin(string productName) {
            ProductName = productName;
        }
    }
    #endregion
    #region ProductInfo
    public class ProductInfo {
        internal readonly string ProductName;
        public ProductInfo(ProductKind kind, ProductStringInfoWin stringInfo) {
            ProductName = stringInfo.ProductName;
        }
    }
    #endregion
    #region AboutHelper
    public static class AboutHelper {
        public static void ShowStatic(ProductInfo info) {
            Form form = new Form { Text = info.ProductName, ClientSize = new Size(320, 80) };
            form.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = info.ProductName + " is not licensed: this is a trial version." });
            form.Show();
        }
    }
    #endregion
}
namespace DevExpress.Utils.Serializing {
    using System;
    using System.Collections.Generic;
    #region XtraSerializationVisibility
    public enum XtraSerializationVisibility { Hidden, Visible, Collection }
    #endregion
    #region XtraSerializablePropertyAttribute
    public class XtraSerializablePropertyAttribute : Attribute {
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility = XtraSerializationVisibility.Visible, bool useCreateItem = false) {
        }
    }
    #endregion
    #region NonTestablePropertyAttribute
    public class NonTestablePropertyAttribute : Attribute {
    }
    #endregion
    #region XtraPropertyInfo
    public class XtraPropertyInfo {
        public readonly List<XtraPropertyInfo> ChildProperties = new List<XtraPropertyInfo>();
        public string Name;
        public object Value;
        public XtraPropertyInfo(string name, object value) {
            Name = name;
            Value = value;
        }
    }
    #endregion
    #region XtraItemEventArgs
    public class XtraItemEventArgs : EventArgs {
        public readonly XtraPropertyInfo Item;
        public XtraItemEventArgs(XtraPropertyInfo item) {
            Item = item;
        }
    }
    public class XtraSetItemIndexEventArgs : XtraItemEventArgs {
        public XtraSetItemIndexEventArgs(XtraPropertyInfo item) : base(item) {
        }
    }
    #endregion
    #region IXtraSupportDeserializeCollectionItem
    public interface IXtraSupportDeserializeCollectionItem {
        object CreateCollectionItem(string propertyName, XtraItemEventArgs e);
        void SetIndexCollectionItem(string propertyName, XtraSetItemIndexEventArgs e);
    }
    #endregion
}
namespace DevExpress.Utils.Serializing.Helpers {
    using System.Reflection;
    #region XtraSerializingUtils
    public static class XtraSerializingUtils {
        public static object GetContentPropertyInstance(XtraItemEventArgs e, Assembly assembly, string ns) {
            foreach(XtraPropertyInfo property in e.Item.ChildProperties) {
                if(property.Name == "TypeName") return assembly.CreateInstance(ns + "." + property.Value);
            }
            return null;
        }
    }
    #endregion
}
