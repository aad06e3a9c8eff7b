// Stand-in of the property grid library: one custom property of the grid and its descriptor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace PropertyGridEx
{
    public class CustomProperty
    {
        public string Name { get; set; } = "";
        public string Category { get; set; } = "";
        public string Description { get; set; } = "";
        public object Value { get; set; }
        /// <summary>The editor that the grid opens for the value (its … button or drop-down).</summary>
        public UITypeEditor CustomEditor { get; set; }
        /// <summary>The values to pick from; the grid shows them as a drop-down list.</summary>
        public CustomChoices Choices { get; set; }

        /// <summary>Describes a custom property to the grid: its value lives in <see cref="CustomProperty.Value"/>.</summary>
        public class CustomPropertyDescriptor : PropertyDescriptor
        {
            public CustomPropertyDescriptor(CustomProperty property, Attribute[] attributes)
                : base(property.Name, attributes)
            {
                CustomProperty = property;
            }

            public CustomProperty CustomProperty { get; }
            public override Type ComponentType => typeof(CustomPropertyCollection);
            public override bool IsReadOnly => false;
            public override Type PropertyType => CustomProperty.Value?.GetType() ?? typeof(string);
            public override string Category => CustomProperty.Category;
            public override string Description => CustomProperty.Description;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => CustomProperty.Value;
            public override void SetValue(object component, object value)
            {
                CustomProperty.Value = value;
                OnValueChanged(component, EventArgs.Empty);
            }

            public override object GetEditor(Type editorBaseType) =>
                CustomProperty.CustomEditor != null && editorBaseType == typeof(UITypeEditor) ? CustomProperty.CustomEditor : base.GetEditor(editorBaseType);

            public override TypeConverter Converter =>
                CustomProperty.Choices != null ? new ChoicesConverter(CustomProperty.Choices) : base.Converter;
        }

        /// <summary>Offers the choices as the only standard values.</summary>
        private class ChoicesConverter : StringConverter
        {
            private readonly CustomChoices choices;
            public ChoicesConverter(CustomChoices choices) { this.choices = choices; }
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(choices.Items);
        }
    }

    /// <summary>The values that a custom property may take.</summary>
    public class CustomChoices
    {
        public CustomChoices(string[] items) { Items = new List<object>(items); }
        public List<object> Items { get; }
    }
}
