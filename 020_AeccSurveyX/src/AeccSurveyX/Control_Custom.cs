/*
 * Base UserControl whose two drawGraphics overloads and updateGraphics are empty virtual hooks, so
 * calling them does nothing until a subclass overrides them; InitializeComponent creates a
 * components container that Dispose releases along with the control.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
namespace AeccSurveyX
{
	public class Control_Custom : UserControl
	{

		System.ComponentModel.IContainer components;

		public Control_Custom()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text = "Control_Custom";
		}

		public virtual void drawGraphics(ref System.Drawing.Graphics g)
		{
		}

		public virtual void drawGraphics()
		{
		}

		public virtual void updateGraphics()
		{
		}
	}
}
