using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PropertyGridEx;

using SFGProperties = SolteLin.SetFeatureGrade.Properties.SFGResources;
using SFGSettings = SolteLin.SetFeatureGrade.Properties.SFGSettings;

namespace ValbeMex.UI
{
    /// <summary>
    /// The settings of the multi feature grade command in a property grid: the path tracing offset
    /// and the temporary graphics. OK saves them.
    /// </summary>
    public class DlgSettings : Form
    {
        /// <summary>
        /// The line weights offered, in hundredths of a millimetre, as the LineWeightNNNm strings name them.
        /// </summary>
        private static readonly int[] _lineWeights = { 0, 5, 9, 13, 15, 18, 20, 25, 30, 35, 40, 50, 53, 60, 70, 80, 90, 100, 106, 120, 140, 158, 200, 211 };

        private readonly PropertyGridEx.PropertyGridEx _pg = new PropertyGridEx.PropertyGridEx();
        private readonly Button _buttonOK = new Button();
        private readonly Button _buttonCancel = new Button();
        private readonly Dictionary<string, CustomProperty> _properties = new Dictionary<string, CustomProperty>();
        private readonly CustomChoices _lineWeightChoices;

        public DlgSettings()
        {
            Text = SFGProperties.Caption_Settings;
            ClientSize = new System.Drawing.Size(360, 420);

            List<string> weights = new List<string>();
            foreach (int w in _lineWeights)
            {
                weights.Add(SFGProperties.ResourceManager.GetString(string.Format("LineWeight{0:000}m", w)));
            }
            _lineWeightChoices = new CustomChoices(weights.ToArray());

            SFGSettings s = SFGSettings.Default;
            add("Max_Path_Tracing_Offset", SFGProperties.cpCat_General, s.Max_Path_Tracing_Offset);
            add("Graphics_Color_Baseline", SFGProperties.cpCat_TempGraphics, s.Graphics_Color_Baseline);
            add("Graphics_Color_Paths", SFGProperties.cpCat_TempGraphics, s.Graphics_Color_Paths);
            add("Graphics_Color_StartPoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Color_StartPoint);
            add("Graphics_Color_EndPoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Color_EndPoint);
            add("Graphics_Color_PathPoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Color_PathPoint);
            add("Graphics_Color_FeatureLinePoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Color_FeatureLinePoint);
            add("Graphics_Size_StartEndPoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Size_StartEndPoint);
            add("Graphics_Size_PathPoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Size_PathPoint);
            add("Graphics_Size_FeatureLinePoint", SFGProperties.cpCat_TempGraphics, s.Graphics_Size_FeatureLinePoint);
            int iWeight = Array.IndexOf(_lineWeights, s.Graphics_LineWeight);
            add("Graphics_LineWeight", SFGProperties.cpCat_TempGraphics, _lineWeightChoices.Items[Math.Max(iWeight, 0)]).Choices = _lineWeightChoices;

            _pg.Name = "propertyGrid";
            _pg.ShowCustomProperties = true;
            _pg.SetBounds(12, 12, 336, 360);
            _pg.Refresh();
            _buttonOK.Name = "buttonOK";
            _buttonOK.Text = SFGProperties.Button_OK;
            _buttonOK.SetBounds(192, 385, 75, 23);
            _buttonOK.Click += buttonOK_Click;
            _buttonCancel.Name = "buttonCancel";
            _buttonCancel.Text = SFGProperties.Button_Cancel;
            _buttonCancel.DialogResult = DialogResult.Cancel;
            _buttonCancel.SetBounds(273, 385, 75, 23);
            Controls.AddRange(new Control[] { _pg, _buttonOK, _buttonCancel });
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
        }

        /// <summary>
        /// One setting in the grid: its name and description from the cpProp_ and cpDesc_ strings.
        /// </summary>
        private CustomProperty add(string sSetting, string sCategory, object value)
        {
            CustomProperty cp = new CustomProperty();
            cp.Name = SFGProperties.ResourceManager.GetString("cpProp_" + sSetting);
            cp.Description = SFGProperties.ResourceManager.GetString("cpDesc_" + sSetting);
            cp.Category = sCategory;
            cp.Value = value;
            _pg.Item.Add(cp);
            _properties.Add(sSetting, cp);
            return cp;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SFGSettings s = SFGSettings.Default;
            foreach (KeyValuePair<string, CustomProperty> kv in _properties)
            {
                object value = kv.Value.Value;
                if (kv.Key == "Graphics_LineWeight")
                {
                    value = _lineWeights[Math.Max(_lineWeightChoices.Items.IndexOf(value), 0)];
                }
                s[kv.Key] = value;
            }
            s.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
