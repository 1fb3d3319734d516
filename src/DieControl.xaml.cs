using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using MultiDiePlugin.Common;

namespace MultiDiePlugin.BRILETOR_ST1
{
    /// <summary>
    /// Interaction logic for DieControl.xaml
    /// </summary>
    public partial class DieControl : UserControl, IDieUnit
    {
        /// <summary>
        /// Default diameter in device-independent units; DieCenter defaults to half of it, so 100
        /// gives a center of 50.
        /// </summary>
        const double diam = 100.0;

        #region Private
        /// <summary>
        /// Keeps the status on wether or not this Die(tooth) control is the dummy one.
        /// This member is returned from IsDummy Get.
        /// </summary>
        private bool _isDummy = false;

        /// <summary>
        /// Keeps the highlight color of the die unit.
        /// This member is returned from HighlightColor Get.
        /// </summary>
        private Color _highlightColor = Colors.Transparent;

        /// <summary>
        /// Keeps the color key that is passed externally to classify the die unit.
        /// </summary>
        private string _colorKey = null;

        /// <summary>
        /// Keeps the background color of the die unit.
        /// If the die unit is not dimmed, the highlight color is initially Colors.Transparent and thus
        /// the die unit shows die background color underneath.
        /// Once the highlight color is specified, the die unit will show the highlight color (and not
        /// the background color).
        /// </summary>
        private Color _dieBackground = Colors.LightGray;

        /// <summary>
        /// Keeps wether or not to show label() as description.
        /// </summary>
        private bool _useLabelForDescription = false;

        #endregion Private

        #region External events

        /// <summary>
        /// External events
        /// </summary>
        internal event DieColorKeyChangedHandler DieColorKeyChanged;
        internal event DieDescriptionChangedHandler DieDescriptionChanged;

        #endregion



        #region Public members

        // Die color representation
        public static readonly DependencyProperty DieColorProperty =
            DependencyProperty.RegisterAttached("DieColor", typeof(Brush), typeof(DieControl),
            new PropertyMetadata(new SolidColorBrush(Colors.DarkGray)));
        /// <summary>
        /// Color used for die.
        /// </summary>
        public Brush DieColor
        {
            get { return (Brush)GetValue(DieColorProperty); }
            set { SetValue(DieColorProperty, value); }
        }

        // Die label color representation
        public static readonly DependencyProperty DieLabelColorProperty =
            DependencyProperty.RegisterAttached("DieLabelColor", typeof(Brush), typeof(DieControl),
            new PropertyMetadata(new SolidColorBrush(Colors.White)));
        /// <summary>
        /// Color used for die label.
        /// </summary>
        public Brush DieLabelColor
        {
            get { return (Brush)GetValue(DieLabelColorProperty); }
            set { SetValue(DieLabelColorProperty, value); }
        }


        // Die label representation
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.RegisterAttached("Label", typeof(string), typeof(DieControl),
            new PropertyMetadata(""));
        /// <summary>
        /// Label of the die.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        // Die description representation

        public static readonly DependencyProperty DieDescriptionProperty =
            DependencyProperty.RegisterAttached("Description", typeof(string), typeof(DieControl),
            new PropertyMetadata(""));
        /// <summary>
        /// Description of the die.
        /// </summary>
        public string Description
        {
            get { return (string)GetValue(DieDescriptionProperty); }
            set {
                SetValue(DieDescriptionProperty, value);
                // Mirrors the value into the bordered label, which is shown instead of the text
                // box when UseLabelForDescription is true. Bindings that write
                // DieDescriptionProperty directly skip this setter, so only code that assigns
                // Description updates the label.
                this.borderedLabel.Text = value;
                }

        }

        /// <summary>
        /// Gets wether or not this Die(tooth) control is the dummy one.
        /// </summary>
        public bool IsDummy
        {
            get { return _isDummy; }
            set
            {
                if (_isDummy != value)
                {
                    _isDummy = value;

                    // Show rule:
                    // If die unit is dummy,
                    // (1) Show gridDiabled and hide gridEnabled
                    // (2) Not respond to hit-testing
                    gridDisabled.Visibility = (_isDummy ? Visibility.Visible : Visibility.Collapsed);
                    // Exactly one of the two grids is visible at a time; a dummy die shows only
                    // the grey disc.
                    gridEnabled.Visibility = (_isDummy ? Visibility.Collapsed : Visibility.Visible);

                    // Hit-test enablement ruel:
                    // IsHitTestVisible (Get/Set) 속성 자체가 WPF UI 요소로 하여금 이 UI 요소에 대한
                    // 마우스 이벤트 체크 여부를 결정합니다.
                    IsHitTestVisible = (_isDummy ? false : true);
                }
            }
        }

        public static readonly DependencyProperty DieDiameterProperty =
            DependencyProperty.RegisterAttached("DieDiameter", typeof(double), typeof(DieControl),
            new PropertyMetadata(diam));
        /// <summary>
        /// Sets and gets the diameter of each die unit (for case of ST1).
        /// </summary>
        public double DieDiameter
        {
            get { return (double)GetValue(DieDiameterProperty); }
            // DieCenter follows the diameter only through this setter, so a diameter of 80 gives a
            // center of 40. Setting DieDiameterProperty directly leaves the center unchanged.
            set { SetValue(DieDiameterProperty, value); DieCenter = value / 2.0; }
        }

        public static readonly DependencyProperty DieCenterProperty =
            DependencyProperty.RegisterAttached("DieCenter", typeof(double), typeof(DieControl),
            new PropertyMetadata(diam/2.0));
        /// <summary>
        /// Keeps the center of the die unit (half of the diameter).
        /// </summary>
        public double DieCenter
        {
            get { return (double)GetValue(DieCenterProperty); }
            protected set { SetValue(DieCenterProperty, value); }
        }

        /// <summary>
        /// Keeps the die ID number so that we return this number and tooth name from mouse left button
        /// event handling.
        /// </summary>
        public int DieId { get; internal set; }     // This setter is internal, though; called from DieSelectionControl.

        /// <summary>
        /// Color Key of the tooth description that was set from the caller
        /// </summary>
        [Description("Specifies color key with which tooth image is colored")]
        public string ColorKey
        {
            get { return _colorKey; }
            set
            {
                // The event fires before the field changes and always fires, even when the key is
                // the same. Handlers receive the old and new key as arguments rather than reading
                // ColorKey.
                OnDieColorKeyChanged(_colorKey, value);
                _colorKey = value;

                // show legends
                if (!string.IsNullOrEmpty(_colorKey))
                {
                    this.tbKey.Text = _colorKey;
                    this.tbKey.Visibility = Visibility.Visible;
                }
                else
                {
                    // An empty or null key hides the legend text, so a die with no key shows no
                    // caption.
                    this.tbKey.Text = "";
                    this.tbKey.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Allows change of the color scheme to highlight the specified die.
        /// </summary>
        public Color HighlightColor
        {
            get { return _highlightColor; }
            set { _highlightColor = value; UpdateDieColor(); }
        }

        private void UpdateDieColor()
        {
            // Transparent means no highlight, so the die falls back to its background color and
            // never becomes see-through.
            if (HighlightColor == Colors.Transparent) // no highlight, remore the die color
            {
                DieColor = new SolidColorBrush(DieBackground);
            }
            else // highlight
            {
                DieColor = new SolidColorBrush(HighlightColor);
            }
        }

        /// <summary>
        /// Allows change of the die background (always underneath the highlight color) to indicate a selection option.
        /// </summary>
        public Color DieBackground
        {
            get { return _dieBackground; }
            set { _dieBackground = value; UpdateDieColor(); }
        }

        #endregion Public members

        public DieControl()
        {
            DataContext = this;
            InitializeComponent();

            // The XAML shows both the text box and the bordered label. This call forces a known
            // state with the text box visible and the label collapsed.
            UseLabelForDescription = false;
        }

        /// <summary>
        /// Resets the control to the default value
        /// </summary>
        internal void ResetControl()
        {
            // This raises DieColorKeyChanged, so the parent's usage counts and highlight are
            // updated before the reset continues.
            ColorKey = "";
            // Make sure to detach the event handler before setting the value. otherwise, it will fire the DieDescriptionChanged event.
            tbDieDescription.TextChanged -= tbDieDescription_TextChanged;
            Description = "";

            tbDieDescription.TextChanged += tbDieDescription_TextChanged;
            this.ToolTip = null;
        }

        #region Private events

        private void tbDieDescription_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DieDescriptionChanged != null)
            {
                // The text box text is passed as the new description, so the parent sees every
                // keystroke.
                DieDescriptionChanged(tbDieDescription.Text, this);
            }
        }

        #endregion

        public bool UseLabelForDescription
        {
            get { return _useLabelForDescription; }
            set
            {
                _useLabelForDescription = value;

                // Input is made into two cases:
                this.textBlockDescriptionContainer.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                this.borderedLabel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
           }
        }

        protected void OnDieColorKeyChanged(string oldKey, string newKey)
        {
            if (this.DieColorKeyChanged != null)
            {
                this.DieColorKeyChanged(oldKey, newKey, this);
            }
        }

        object IDieUnit.ToolTip
        {
            get { return this.ToolTip; }
            set { this.ToolTip = value; }
        }

    }

    /// <summary>
    /// oldKey may be null on first assignment; listeners must handle both null and empty.
    /// </summary>
    delegate void DieColorKeyChangedHandler(string oldKey, string newKey, DieControl dieCtrl);
}
