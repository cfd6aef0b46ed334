using System;
using System.ComponentModel;

namespace velmenex.Util {
    /// <summary>
    /// PropertyDisplayNameAttribute と SortIndexAttribute を反映するプロパティ記述子
    /// </summary>
    public class PropertyDisplayPropertyDescriptor : PropertyDescriptor {
        private PropertyDescriptor oneProperty;

        public PropertyDisplayPropertyDescriptor(PropertyDescriptor desc)
            : base(desc) {
            oneProperty = desc;
            var sortIndex = desc.Attributes[typeof(SortIndexAttribute)] as SortIndexAttribute;
            SortIndex = (sortIndex != null) ? sortIndex.SortIndex : 0;
        }

        public int SortIndex { get; private set; }

        public override string DisplayName {
            get {
                var attr = oneProperty.Attributes[typeof(PropertyDisplayNameAttribute)] as PropertyDisplayNameAttribute;
                return (attr != null) ? attr.PropertyDisplayName : oneProperty.DisplayName;
            }
        }

        public override Type ComponentType {
            get { return oneProperty.ComponentType; }
        }

        public override bool IsReadOnly {
            get { return oneProperty.IsReadOnly; }
        }

        public override Type PropertyType {
            get { return oneProperty.PropertyType; }
        }

        public override bool CanResetValue(object component) {
            return oneProperty.CanResetValue(component);
        }

        public override object GetValue(object component) {
            return oneProperty.GetValue(component);
        }

        public override void ResetValue(object component) {
            oneProperty.ResetValue(component);
        }

        public override void SetValue(object component, object value) {
            oneProperty.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component) {
            return oneProperty.ShouldSerializeValue(component);
        }
    }
}
