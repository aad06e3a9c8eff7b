// Stand-in of the property grid library: the list of custom properties, described to the grid as
// one object whose properties they are.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace PropertyGridEx
{
    public class CustomPropertyCollection : Collection<CustomProperty>, ICustomTypeDescriptor
    {
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) =>
            new PropertyDescriptorCollection(this.Select(p => (PropertyDescriptor)new CustomProperty.CustomPropertyDescriptor(p,
                new Attribute[] { new CategoryAttribute(p.Category), new DescriptionAttribute(p.Description) })).ToArray());
        public PropertyDescriptorCollection GetProperties() => GetProperties(null);
        public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        public string GetClassName() => TypeDescriptor.GetClassName(this, true);
        public string GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);
        public EventDescriptor GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        public PropertyDescriptor GetDefaultProperty() => null;
        public object GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        public EventDescriptorCollection GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
        public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);
        public object GetPropertyOwner(PropertyDescriptor pd) => this;
    }
}
