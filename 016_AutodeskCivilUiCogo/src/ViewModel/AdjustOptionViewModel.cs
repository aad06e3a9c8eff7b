/*
 * Holds the list of traverse adjustment rules the user can pick from, each with an included flag,
 * a default flag and a display color, plus an angular color and three curve-handling flags. The
 * constructor fills it from the stored user settings, and SaveAdjustOptionSettings writes it back.
 * LoadAdjustOptionSettings rebuilds the existing collection in place rather than assigning a new
 * one, so bindings to AdjustOptions stay attached. Rule lookups by name use Single, so saving and
 * color lookup need exactly one option for each rule name they ask about.
 */
using Autodesk.Civil.UiCogo.Properties;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    using Settings = Autodesk.Civil.UiCogo.Properties.Settings;
    public class AdjustOptionViewModel: CogoViewModelBase
    {
        /// <summary>
        /// Filled from the rule manager's Rules in that list's order; other view models index into
        /// it by that position.
        /// </summary>
        private ObservableCollection<AdjustOption> _adjustOptions = new ObservableCollection<AdjustOption>();
        public ObservableCollection<AdjustOption> AdjustOptions
        {
            get { return _adjustOptions; }
            set
            {
                _adjustOptions = value;
                NotifyPropertyChanged("AdjustOptions");
            }
        }

        public AdjustOptionViewModel()
        {
            LoadAdjustOptionSettings();
        }

        public Color GetColorByRuleName(string ruleName)
        {
           // Single throws if no option, or more than one, carries this rule name.
           return AdjustOptions.Single(i => i.Rule.Name == ruleName).Color;
        }

        private Color _angularColor = Colors.White;
        public Color AngularColor
        {
            get { return _angularColor; }
            set
            {
                _angularColor = value;
                NotifyPropertyChanged("AngularColor");
            }
        }

        /// <summary>
        /// The three flags below raise a change only when the value really changes, so reloading
        /// equal settings stays silent.
        /// </summary>
        private bool _isAcrossChordSet = true;
        public bool IsAcrossChordSet
        {
            get { return _isAcrossChordSet; }
            set
            {
                if (_isAcrossChordSet != value)
                {
                    _isAcrossChordSet = value;
                    NotifyPropertyChanged("IsAcrossChordSet");
                }
            }
        }

        private bool _isAtPISet;
        public bool IsAtPISet
        {
            get { return _isAtPISet; }
            set
            {
                if (_isAtPISet != value)
                {
                    _isAtPISet = value;
                    NotifyPropertyChanged("IsAtPISet");
                }
            }
        }

        private bool _isExtendToPI = true;
        public bool IsExtendToPI
        {
            get { return _isExtendToPI; }
            set
            {
                if (_isExtendToPI != value)
                {
                    _isExtendToPI = value;
                    NotifyPropertyChanged("IsExtendToPI");
                }
            }
        }

        /// <summary>
        /// Returns the first option flagged as default, in collection order, or null when none is
        /// flagged.
        /// </summary>
        public AdjustOption GetDefaultAdjustOption()
        {
            foreach (AdjustOption option in _adjustOptions)
            {
                if (option.IsDefault)
                    return option;
            }
            return null;
        }

        /// <summary>
        /// Keeps the old rule name if an included option still has it; otherwise falls back to the
        /// default option's name, or null when there is no default.
        /// </summary>
        public string GetNewSelectedRuleName(string oldSelectedRuleName)
        {
            foreach (AdjustOption option in _adjustOptions)
            {
                if (option.Included && oldSelectedRuleName == option.Rule.Name)
                    return oldSelectedRuleName;
            }
            AdjustOption defaultOption = GetDefaultAdjustOption();
            if (defaultOption != null)
                return defaultOption.Rule.Name;
            return null;
        }

        #region Load/Save AdjustOptions

        internal void LoadAdjustOptionSettings()
        {
            // Cleared and refilled in place so the same collection instance keeps raising its own
            // change events to the UI.
            _adjustOptions.Clear();
            var rules = Civil.Cogo.Traverse.CogoAdjustmentRuleManager.Rules;
            Settings settings = UiCogo.Properties.Settings.Default;
            string defaultAdjust = settings.DefaultAdjustment;
            // An empty or unrecognised stored name falls back to Compass; an empty name is what
            // SaveAdjustOptionSettings stores when no rule was included.
            if (defaultAdjust.isNullOrEmpty() || ((defaultAdjust != Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentCompassName)
                && (defaultAdjust != Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentTransitName)
                && (defaultAdjust != Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmenCrandallName)
                && (defaultAdjust != Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentGrantLineName)))
            {
                defaultAdjust = Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentCompassName;
            }

            for (int i = 0; i < rules.Count; i++)
            {
                // A rule that matches none of the four known names below is included, not default
                // and white.
                bool isIncluded = true;
                bool isDefault = default(bool);
                Color color = Colors.White;
                if (rules[i].Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentCompassName)
                {
                    isIncluded = settings.CompassIncluded;
                    isDefault = defaultAdjust == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentCompassName;
                    // Settings colors are converted channel by channel, so the WPF color is fully
                    // opaque whatever alpha was stored.
                    color = Color.FromRgb(settings.CompassColor.R, settings.CompassColor.G, settings.CompassColor.B);
                }

                if (rules[i].Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentTransitName)
                {
                    isIncluded = settings.TransitIncluded;
                    isDefault = defaultAdjust == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentTransitName;
                    color = Color.FromRgb(settings.TransitColor.R, settings.TransitColor.G, settings.TransitColor.B);
                }

                if (rules[i].Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmenCrandallName)
                {
                    isIncluded = settings.CrandallIncluded;
                    isDefault = defaultAdjust == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmenCrandallName;
                    color = Color.FromRgb(settings.CrandallColor.R, settings.CrandallColor.G, settings.CrandallColor.B);
                }

                if (rules[i].Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentGrantLineName)
                {
                    isIncluded = settings.GrantLineIncluded;
                    isDefault = defaultAdjust == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentGrantLineName;
                    color = Color.FromRgb(settings.GrantLineColor.R, settings.GrantLineColor.G, settings.GrantLineColor.B);
                }
                // The option gets this view model as its owner.
                _adjustOptions.Add(new AdjustOption(isIncluded, isDefault, rules[i], color, this));
            }
            // Going through the property setters raises change notifications for values that
            // differ.
            AngularColor = Color.FromRgb(settings.AngularColor.R, settings.AngularColor.G, settings.AngularColor.B);
            IsAcrossChordSet = settings.AcrossChord;
            IsAtPISet = settings.AtPI;
            IsExtendToPI = settings.ExtendToPI;
        }

        internal void SaveAdjustOptionSettings()
        {
            Settings settings = UiCogo.Properties.Settings.Default;
            // Each of these Single calls throws unless exactly one option has that rule name.
            settings.CompassIncluded = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentCompassName).Included;
            settings.TransitIncluded = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentTransitName).Included;
            settings.CrandallIncluded = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmenCrandallName).Included;
            settings.GrantLineIncluded = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentGrantLineName).Included;
            // The default is stored only when at least one rule is included, and then exactly one
            // option must be flagged default or Single throws.
            if (settings.CompassIncluded || settings.TransitIncluded || settings.CrandallIncluded || settings.GrantLineIncluded)
            {
                settings.DefaultAdjustment = _adjustOptions.Single(i => i.IsDefault).Rule.Name;
            }
            else
            {
                // Stored as empty when nothing is included; the next load turns that back into
                // Compass.
                settings.DefaultAdjustment = string.Empty;
            }

            var color = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentCompassName).Color;
            // Only red, green and blue are saved; alpha comes back as fully opaque.
            settings.CompassColor = System.Drawing.Color.FromArgb(color.R, color.G, color.B);

            color = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentTransitName).Color;
            settings.TransitColor = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
            color = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmenCrandallName).Color;
            settings.CrandallColor = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
            color = _adjustOptions.Single(i => i.Rule.Name == Cogo.Traverse.CogoAdjustmentRuleManager.AdjustmentGrantLineName).Color;
            settings.GrantLineColor = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
            settings.AngularColor = System.Drawing.Color.FromArgb(AngularColor.R, AngularColor.G, AngularColor.B);
            settings.AcrossChord = _isAcrossChordSet;
            settings.AtPI = _isAtPISet;

            settings.ExtendToPI = _isExtendToPI;
            // Persists the user settings so the next load sees these values.
            settings.Save();
        }



        #endregion
    }
}
