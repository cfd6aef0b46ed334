/*
 * Customizes how a PropertyGrid lists an object's properties. The attributes attach a display name
 * and a sort index to properties. The converter replaces each property descriptor with a
 * PropertyDisplayPropertyDescriptor wrapper, then sorts the wrappers by their SortIndex with
 * ProprtyDisplayPropertyComparer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;

namespace velmenex.Util {
    /// <summary>
    /// プロパティの表示名を指定する属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyDisplayNameAttribute : Attribute {
        public PropertyDisplayNameAttribute(string name) {
            PropertyDisplayName = name;
        }
        public string PropertyDisplayName { get; private set; }
    }

    /// <summary>
    /// プロパティの表示順を指定する属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SortIndexAttribute : Attribute {
        public SortIndexAttribute(int n) {
            SortIndex = n;
        }
        public int SortIndex { get; private set; }
    }

    /// <summary>
    /// プロパティの表示名をカスタムできるコンバータ (TypeConverter)
    /// </summary>
    public class PropertyDisplayConverter : TypeConverter {

        public PropertyDisplayConverter() {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters) {
            PropertyDescriptorCollection propCollection = new PropertyDescriptorCollection(null);
            // This reads the instance's own properties while honouring the attribute filters
            // passed in by the caller, then wraps each one.
            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(instance, filters, true);
            foreach (PropertyDescriptor pd in propertyDescriptorCollection) {
                propCollection.Add(new PropertyDisplayPropertyDescriptor(pd));
            }
            return propCollection.Sort(new ProprtyDisplayPropertyComparer());
        }

        /// <summary>
        /// Returning true tells the grid to take the property list from GetProperties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return true;
        }
    }

    /// <summary>
    /// プロパティの並び替え用のコンパレータ
    /// </summary>
    public class ProprtyDisplayPropertyComparer : System.Collections.IComparer {
        public int Compare(object x, object y) {
            PropertyDisplayPropertyDescriptor px = (PropertyDisplayPropertyDescriptor)x;
            PropertyDisplayPropertyDescriptor py = (PropertyDisplayPropertyDescriptor)y;
            // The sign of the difference orders by SortIndex: 1 against 3 gives -2, so the index-1
            // property is listed first. The casts hold because GetProperties sorts only wrappers.
            return px.SortIndex - py.SortIndex;
        }
    }
}
