// Stand-in of the CAD host's layouts: a layout names a paper space block (its objects are that
// block's); the model space is the layout "Model", which needs no object of its own. The layout
// manager switches the current layout of the active drawing.
using System;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Layout : DBObject
    {
        public const string ModelName = "Model";
        public string LayoutName { get; set; }
        public ObjectId BlockTableRecordId { get; set; }
        public int TabOrder { get; set; }
    }

    public partial class LayoutManager
    {
        private LayoutManager() { }
        public static LayoutManager Current { get; } = new LayoutManager();

        private static Database Db => HostApplicationServices.WorkingDatabase;

        public string CurrentLayout
        {
            get => Db.CurrentLayout;
            set
            {
                if (!value.Equals(Layout.ModelName, StringComparison.OrdinalIgnoreCase) && GetLayoutId(value).IsNull)
                    throw new Exception(ErrorStatus.InvalidInput, "No layout named " + value);
                Db.CurrentLayout = value.Equals(Layout.ModelName, StringComparison.OrdinalIgnoreCase) ? Layout.ModelName : value;
            }
        }

        public ObjectId GetLayoutId(string name) =>
            Db.ObjectsOf<Layout>().FirstOrDefault(l => string.Equals(l.LayoutName, name, StringComparison.OrdinalIgnoreCase))?.ObjectId ?? ObjectId.Null;
    }
}
