/*
 * A view-model row for one traverse adjustment rule, holding whether it is included, whether it is
 * the default, the rule itself and its display color. Each row holds its parent
 * AdjustOptionViewModel and walks the sibling list in AdjustOptions. The Included and IsDefault
 * setters cascade to siblings this way so that at most one option is the default and that default
 * is included. The constructor writes the fields directly, so no notification or cascade runs for
 * initial values.
 */
using Autodesk.Civil.Cogo.Traverse;
using System.Windows.Media;

namespace Autodesk.Civil.UiCogo.ViewModel
{
    public class AdjustOption : CogoViewModelBase
    {
        /// <summary>
        /// Must be set whenever Included or IsDefault can change, since both setters read its
        /// AdjustOptions list.
        /// </summary>
        private AdjustOptionViewModel _adjustOptionViewModel;
        public AdjustOption(bool included, bool isDefault, CogoAdjustmentRuleBase rule, Color color, AdjustOptionViewModel viewModel)
        {
            this._included = included;
            this._isDefault = isDefault;
            this._rule = rule;
            this._color = color;
            this._adjustOptionViewModel = viewModel;
        }

        private bool _included = true;
        public bool Included
        {
            get { return _included; }
            set
            {
                if (this._included != value)
                {
                    this._included = value;
                    NotifyPropertyChanged("Included");

                    // The checkbox should not been allowed to be empty, since it is an option for user to ajust traverse.
                    if (this._included)
                    {
                        // An included option becomes the default only when no other included
                        // option already is. Its IsDefault setter then clears any other default,
                        // including an excluded one.
                        bool found = false;
                        foreach (var option in this._adjustOptionViewModel.AdjustOptions)
                        {
                            if (option != this && option.IsDefault && option.Included)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            this.IsDefault = true;
                        }
                    }
                    else
                    {
                        // When the default is excluded, the default moves to the first other
                        // included option in list order. If no other option is included, none
                        // stays default.
                        if (this.IsDefault)
                        {
                            this.IsDefault = false;
                            foreach (var option in this._adjustOptionViewModel.AdjustOptions)
                            {
                                if (option != this && option.Included)
                                {
                                    option.IsDefault = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        private bool _isDefault = true;
        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                if (this._isDefault != value)
                {
                    this._isDefault = value;
                    NotifyPropertyChanged("IsDefault");
                    if (this._isDefault)
                    {
                        // Only the first other default found is cleared, which holds the
                        // single-default rule as long as at most one other default existed.
                        // Setting false does not touch siblings.
                        foreach (var option in this._adjustOptionViewModel.AdjustOptions)
                        {
                            if (option != this && option.IsDefault)
                            {
                                option.IsDefault = false;
                                break;
                            }
                        }
                    }
                }
            }
        }
        private CogoAdjustmentRuleBase _rule;
        public CogoAdjustmentRuleBase Rule
        {
            get { return _rule; }
            set 
            { 
                _rule = value;
                NotifyPropertyChanged("Rule");
            }
        }
        private Color _color = Colors.White;
        public Color Color
        {
            get { return _color; }
            set { _color = value; NotifyPropertyChanged("Color"); }
        }
}
}
