/*
 * A WPF user control for choosing a color from the Picker list, which starts with eight fixed
 * colors and 24 fully saturated hues. The SelectedColor and SelectedBrush dependency properties
 * keep each other in sync through their change callbacks. Setting the color builds a new
 * SolidColorBrush, and setting the brush copies its color back; equality checks on both sides stop
 * the exchange after one round. Each real color change raises the bubbling ColorChanged routed
 * event with the old and new values. ColorToBrushConverter wraps a Color in a SolidColorBrush for
 * one-way bindings.
 */
using System.Windows.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace Autodesk.Civil.UiCogo.View
{
    public partial class CogoColorPicker : UserControl
    {
        public static readonly DependencyProperty SelectedColorProperty =
          DependencyProperty.Register("SelectedColor", typeof(Color),
          typeof(CogoColorPicker),
          new FrameworkPropertyMetadata(new PropertyChangedCallback(OnSelectedColorChanged)));

        public Color SelectedColor
        {
            get
            {
                return (Color)GetValue(SelectedColorProperty);
            }
            set
            {
                SetValue(SelectedColorProperty, value);
            }
        }

        /// <summary>
        /// A color set from code that is neither the picker's current value nor one of its items is
        /// appended to Items, so it can be shown. The callback does not change SelectedValue. The
        /// SelectedBrush it then assigns comes back through OnSelectedBrushChanged, which finds the
        /// same color and stops.
        /// </summary>
        private static void OnSelectedColorChanged(
            DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            CogoColorPicker me = obj as CogoColorPicker;

            Color newColor = (Color)args.NewValue;
            Color oldColor = (Color)args.OldValue;

            if (newColor == oldColor)
                return;

            if (me.Picker.SelectedValue == null
                || ((Color)me.Picker.SelectedValue) != newColor)
            {
                if (!me.Picker.Items.Contains(newColor))
                {
                    me.Picker.Items.Add(newColor);
                }
            }

            me.SelectedBrush = new SolidColorBrush(newColor);

            me.OnColorChanged(oldColor, newColor);
        }

        public static readonly DependencyProperty SelectedBrushProperty =
          DependencyProperty.Register("SelectedBrush", typeof(Brush),
          typeof(CogoColorPicker),
          new FrameworkPropertyMetadata(new PropertyChangedCallback(OnSelectedBrushChanged)));

        public Brush SelectedBrush
        {
            get
            {
                return (Brush)GetValue(SelectedBrushProperty);
            }
            set
            {
                SetValue(SelectedBrushProperty, value);
            }
        }

        /// <summary>
        /// Only the brush's Color is compared, so assigning a new brush object with the current
        /// color does not re-enter OnSelectedColorChanged.
        /// </summary>
        private static void OnSelectedBrushChanged(
            DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            CogoColorPicker me = (CogoColorPicker)obj;

            SolidColorBrush brush = (SolidColorBrush)args.NewValue;

            if (me.SelectedColor != brush.Color)
                me.SelectedColor = brush.Color;
        }

        public static readonly RoutedEvent ColorChangedEvent =
          EventManager.RegisterRoutedEvent("ColorChanged", RoutingStrategy.Bubble,
          typeof(RoutedPropertyChangedEventHandler<Color>), typeof(CogoColorPicker));

        public event RoutedPropertyChangedEventHandler<Color> ColorChanged
        {
            add
            {
                AddHandler(ColorChangedEvent, value);
            }
            remove
            {
                RemoveHandler(ColorChangedEvent, value);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can add behavior; an override that skips this base call stops the
        /// ColorChanged event.
        /// </summary>
        protected virtual void OnColorChanged(Color oldValue, Color newValue)
        {
            RoutedPropertyChangedEventArgs<Color> args =
               new RoutedPropertyChangedEventArgs<Color>(oldValue, newValue);

            args.RoutedEvent = CogoColorPicker.ColorChangedEvent;
            RaiseEvent(args);
        }

        public CogoColorPicker()
        {
            // InitializeComponent must run first because it creates Picker, which InitializeColors
            // clears and fills.
            this.InitializeComponent();
            this.InitializeColors();
        }

        public void InitializeColors()
        {
            // Clearing first means a second call rebuilds the same 32 entries and drops any colors
            // appended by OnSelectedColorChanged.
            this.Picker.Items.Clear();

            AddColor(Colors.White);
            AddColor(Color.FromRgb(224, 224, 224));
            AddColor(Color.FromRgb(192, 192, 192));
            AddColor(Color.FromRgb(192, 255, 255));
            AddColor(Color.FromRgb(255, 128, 128));
            AddColor(Color.FromRgb(255, 255, 192));
            AddColor(Color.FromRgb(128, 255, 128));
            AddColor(Color.FromRgb(192, 192, 255));

            int columns = 24;
            for (int i = 0; i < columns; i++)
            {
                // Hue runs from 0 to 0.8 in 23 equal steps of about 0.0348, stopping short of the
                // wrap back to red. Example: i = 12 gives 0.417, so hue*6 = 2.504 and falls in
                // sector 2 with f = 0.504. That yields R = 0, G = 1, B = 0.504, which becomes (0,
                // 255, 128).
                double hue = 0.8 * i / (columns - 1);
                Color col = HsvToColor(hue, 1, 1);
                AddColor(col);
            }
        }

        private void AddColor(Color col)
        {
            this.Picker.Items.Add(col);
        }

        /// <summary>
        /// Hue, saturation and value are taken as fractions in 0..1. The hue is scaled to six
        /// sectors, and the fraction f inside a sector blends between the pure channel values v2,
        /// v3 and v4. Zero saturation gives a gray of the value, and a hue of 1 wraps to 0 so it
        /// lands in sector 0.
        /// </summary>
        public static Color HsvToColor(double hue, double sat, double val)
        {
            double R, G, B;

            if (sat == 0)
            {
                R = G = B = val;
            }
            else
            {
                if (hue == 1)
                    hue = 0;

                hue = hue * 6.0;
                int i = (int)Math.Floor(hue);

                double f = hue - i;
                double v2 = val * (1 - sat);
                double v3 = val * (1 - sat * f);
                double v4 = val * (1 - sat * (1 - f));
                switch (i)
                {
                    case 0:
                        R = val; G = v4; B = v2; break;
                    case 1:
                        R = v3; G = val; B = v2; break;
                    case 2:
                        R = v2; G = val; B = v4; break;
                    case 3:
                        R = v2; G = v3; B = val; break;
                    case 4:
                        R = v4; G = v2; B = val; break;
                    case 5:
                        R = val; G = v2; B = v3; break;
                    default:
                        // Reached only when the scaled hue falls outside 0..6, such as a negative
                        // or above-1 hue; it yields black.
                        R = G = B = 0; break;
                }
            }

            // The byte cast truncates rather than rounds, so 0.5 becomes 127, not 128.
            return Color.FromRgb((byte)(R * 255),
                (byte)(G * 255),
                (byte)(B * 255));
        }
    }

    /// <summary>
    /// One-way only: Convert expects a boxed Color, and ConvertBack throws.
    /// </summary>
    class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object o, Type type,
          object parameter, CultureInfo culture)
        {
            Color col = (Color)o;
            return new SolidColorBrush(col);
        }

        public object ConvertBack(object value, Type targetType,
          object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
