// Stand-in of the property grid library: a WinForms PropertyGrid that shows a list of custom
// properties (name, category, description, value, choices, editor) instead of an object's own.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PropertyGridEx
{
    public class PropertyGridEx : PropertyGrid
    {
        private Label detachedTitle, detachedDescription;

        /// <summary>The custom properties that the grid shows while <see cref="ShowCustomProperties"/> is set.</summary>
        public CustomPropertyCollection Item { get; } = new CustomPropertyCollection();

        public bool ShowCustomProperties { get; set; }

        /// <summary>The label of the help area that shows the selected property's name.</summary>
        public Label DocCommentTitle => HelpLabels().FirstOrDefault() ?? (detachedTitle ??= new Label());

        /// <summary>The label of the help area that shows the selected property's description.</summary>
        public Label DocCommentDescription => HelpLabels().Skip(1).FirstOrDefault() ?? (detachedDescription ??= new Label());

        public Image DocCommentImage { get; set; }

        /// <summary>The grid's own tool bar (sort and page buttons).</summary>
        public ToolStrip ToolStrip => Descendants(this).OfType<ToolStrip>().FirstOrDefault() ?? new ToolStrip();

        /// <summary>Shows the custom properties again after they changed.</summary>
        public override void Refresh()
        {
            if (ShowCustomProperties) SelectedObject = Item;
            base.Refresh();
        }

        private System.Collections.Generic.IEnumerable<Label> HelpLabels() => Descendants(this).OfType<Label>();

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
    }
}
