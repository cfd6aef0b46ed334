using System;
using System.ComponentModel;

namespace velmenex.Util {
    /// <summary>
    /// PropertyDisplayNameAttribute と SortIndexAttribute を反映するプロパティ記述子
    /// </summary>
    public class PropertyDisplayPropertyDescriptor : PropertyDescriptor {
        private PropertyDescriptor wrappedProperty;

        public PropertyDisplayPropertyDescriptor(PropertyDescriptor desc)
            : base(desc) {
            wrappedProperty = desc;
            var sortIndex = desc.Attributes[typeof(SortIndexAttribute)] as SortIndexAttribute;
            SortIndex = (sortIndex != null) ? sortIndex.SortIndex : 0;
        }

        public int SortIndex { get; private set; }

        public override string DisplayName {
            get {
                var attr = wrappedProperty.Attributes[typeof(PropertyDisplayNameAttribute)] as PropertyDisplayNameAttribute;
                return (attr != null) ? attr.PropertyDisplayName : wrappedProperty.DisplayName;
            }
        }

        public override Type ComponentType {
            get { return wrappedProperty.ComponentType; }
        }

        public override bool IsReadOnly {
            get { return wrappedProperty.IsReadOnly; }
        }

        public override Type PropertyType {
            get { return wrappedProperty.PropertyType; }
        }

        public override bool CanResetValue(object component) {
            return wrappedProperty.CanResetValue(component);
        }

        public override object GetValue(object component) {
            return wrappedProperty.GetValue(component);
        }

        public override void ResetValue(object component) {
            wrappedProperty.ResetValue(component);
        }

        public override void SetValue(object component, object value) {
            wrappedProperty.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component) {
            return wrappedProperty.ShouldSerializeValue(component);
        }
    }
}
