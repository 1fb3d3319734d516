using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using MultiDiePlugin.Common;

namespace MultiDiePlugin.BRILETOR_ST1
{
    /// <summary>
    /// Interaction logic for DieSelectionControl.xaml
    /// </summary>
    /// 
    public partial class DieSelectionControl : UserControl, IMultiDie
    {
        const double WIDTH = 517.0;
        const double HEIGHT = 517.0;

        // 각 부분을 리스트로 보관한다. 
        private static List<int> _dieMapping = new List<int>() { 2, 5, 6, 9 };
        private double _dieDiameter = 100.0;
        private bool _useLabelForDescription;

        #region MultiDieDll members

        /// <summary>
        /// Keeps how many die units use each color key.
        /// </summary>
        private Dictionary<string, int> _usedColorKeys = new Dictionary<string,int>();

        #endregion

        #region MultiDieDLL

        public static readonly DependencyProperty DieCountProperty = DependencyProperty.RegisterAttached(
            "DieCount", typeof(int), typeof(DieSelectionControl), new PropertyMetadata(10));
        public int DieCount
        {
            get { return (int)GetValue(DieCountProperty); }
            set { SetValue(DieCountProperty, value); }
        }

        public static readonly DependencyProperty MultiDieBackgroundProperty = DependencyProperty.RegisterAttached(
            "MultiDieBackground", typeof(Brush), typeof(DieSelectionControl),
            new PropertyMetadata(new SolidColorBrush(Colors.LightGray)));
        public Brush MultiDieBackground
        {
            get { return (Brush)GetValue(MultiDieBackgroundProperty); }
            set { SetValue(MultiDieBackgroundProperty, value); }
        }

        public static readonly DependencyProperty MultiDieBorderColorProperty = DependencyProperty.RegisterAttached(
            "MultiDieBorderColor", typeof(Brush), typeof(DieSelectionControl),
            new PropertyMetadata(new SolidColorBrush(Colors.Black)));
        public Brush MultiDieBorderColor
        {
            get { return (Brush)GetValue(MultiDieBorderColorProperty); }
            set { SetValue(MultiDieBorderColorProperty, value); }
        }

        public static readonly DependencyProperty DieColorProperty = DependencyProperty.RegisterAttached(
            "DieColor", typeof(Color), typeof(DieSelectionControl));
        public Color DieColor
        {
            get { return (Color)GetValue(DieColorProperty); }
            set
            {
                SetValue(DieColorProperty, value);

                // DieCount is 10 by default and becomes 4 in the constructor. This setter runs
                // only after that, so it loops over the four existing dies.
                for (int id = 1; id <= DieCount; ++id)
                {
                    var die = GetDieById(id);
                    die.DieBackground = value;
                }
            }
        }

        public double DieRadius
        {
            // The field holds the diameter, so the value is stored doubled and halved on read.
            // Setting 50 stores 100 and reads back 50.
            get { return _dieDiameter / 2; } // 지름의 1/2
            set { _dieDiameter = value * 2; } // 지름의 1/2
        }

        public IDieUnit this[int dieNumber]
        {
            get
            {
                // Die numbers carry a hundreds prefix, so 105 and 5 both resolve through the last
                // two digits, 5. The position in _dieMapping plus one gives the control number, so
                // 5 maps to bDie2.
                int index = _dieMapping.IndexOf(dieNumber % 100);

                if (index == -1) return null; // -1 = No found

                index++;

                // Guards against a mapping entry beyond the current DieCount; returns null instead
                // of looking up a control that doesn't exist.
                if (index < 1 || index > DieCount) return null;
                return GetDieById(index);
            }
        }

        public IDictionary<int, string> GetDiesDescriptions()
        {
            var ids = new Dictionary<int, string>();

            for (int id = 1; id <= DieCount; ++id)
            {
                var die = GetDieById(id);
                ids.Add(id, die.Description);
            }

            return ids;
        }

        /// <summary>
        /// Die Unit의 Id 정보로부터 Die Unit의 실제 Control을 반환한다.
        /// </summary>
        /// <param name="id">Die Unit의 순번 (1부터 DieCount까지)</param>
        /// <returns>Die Unit Control</returns>
        private DieControl GetDieById(int id)
        {
            // Control numbers must match the x:Name values bDie1 to bDie4 in the XAML. Any other
            // id returns null, and callers that loop over 1..DieCount would then dereference null.
            return FindName("bDie" + id) as DieControl; // 성능의 문제가 발생한다면 캐싱을 통해 개선을 한다.
        }

        private void UpdateDieLayout()
        {
            dieContainer.Children.Clear(); // 각 합성된 die들은 child element이다. 

        }

        public event DieClickedHandler DieClicked;
        public event DieDescriptionChangedHandler DieDescriptionChanged;

        #endregion

        // Communicate with the external legend object
        private Legend Legend
        {
            get;
            set;
        }
        #region IMultiDie Members

        public void AddLegendBunch(IDictionary<string, Color> legendBunch)
        {
            foreach (var legend in legendBunch)
            {
                Legend.AddLegend(legend.Key, legend.Value);
            }

        }

        public void AddLegend(string text, Color color)
        {
            // Pass to the Legend object to conduct checking.
            try
            {
                Legend.AddLegend(text, color);
            }
            catch (Exception hError)
            {
                throw hError;
            }

        }
        #endregion IMultiDie Members

        public DieSelectionControl()
        {
            DataContext = this;
            InitializeComponent();

            DieCount = 4; // ST1에서 다이의 갯수는 4개 이다.
            // DieColor must be set after DieCount = 4, because its setter walks every die up to
            // DieCount and bDie5 and above don't exist.
            DieColor = Colors.DarkGray; // 다이 기본 표시 컬러

            for (int die = 1; die <= DieCount; ++die)
            {
                var dieControl = GetDieById(die);
                // Die ids are the mapped number plus 100, giving 102, 105, 106 and 109 for bDie1
                // to bDie4.
                dieControl.DieId = _dieMapping[die - 1] + 100; // RM based ID. _dieMapping = get RM id 2, 5, 6, 9. DieControl will have 102, 105, 106, 109
                dieControl.PreviewMouseLeftButtonDown += Die_PreviewMouseLeftButtonDown; // 이벤트 핸들러 붙임
                dieControl.DieColorKeyChanged += this.Die_ColorKeyChanged;
                dieControl.DieDescriptionChanged += this.Die_DescriptionChanged;
            }

            // Legend is created after the loop. No color key can be set before this point, because
            // Die_ColorKeyChanged reads Legend.
            Legend = new Legend();
        }

        /// <summary>
        /// Resets the control to the default value
        /// </summary>
        public void ResetToDefault()
        {
            // Counts are cleared first. Each ResetControl then sets an empty key, which finds
            // nothing to decrement and adds nothing.
            _usedColorKeys.Clear();
            for (int die = 1; die <= DieCount; ++die)
            {
                var dieControl = GetDieById(die);
                dieControl.ResetControl();
            }
        }

        #region Private Helpers
        private void Die_ColorKeyChanged(string oldKey, string newKey, DieControl dieCtrl)
        {
            // Keeps a per-key count of dies using it. A key is removed when its last user changes
            // away, so the dictionary never holds a zero count.
            if (oldKey != null && _usedColorKeys.ContainsKey(oldKey))
            {
                if (_usedColorKeys[oldKey] == 1)
                {
                    _usedColorKeys.Remove(oldKey);
                }
                else
                {
                    _usedColorKeys[oldKey] = _usedColorKeys[oldKey] - 1; // count--
                }
            }

            if (newKey != null && _usedColorKeys.ContainsKey(newKey))
            {
                _usedColorKeys[newKey] = _usedColorKeys[newKey] + 1; // count ++
            }
            else
            {
                // Empty keys are never counted, so clearing a die's key only decrements.
                if (newKey != null && !newKey.Equals(String.Empty))
                {
                    _usedColorKeys.Add(newKey, 1);
                }
            }

            // Update Die Color using the color key
            // Verify if key is null or empty to transparent case. If not, get color from legend and assign
            if (newKey == null || newKey == String.Empty)
            {
                dieCtrl.HighlightColor = Colors.Transparent;
                return;
            }
            // A key missing from the legend still highlights the die, in yellow, so an unlisted
            // key stays visible.
            dieCtrl.HighlightColor = Legend.LegendPair.ContainsKey(newKey) ? Legend.LegendPair[newKey] : Colors.Yellow;
        }

        #endregion

        #region Die cell control specific logic

        protected void OnDieClicked(DieEventArgs e)
        {
            if (this.DieClicked != null)
            {
                this.DieClicked(e);
            }
        }

        private void Die_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DieControl sourceDie = sender as DieControl;
            // Only clicks landing on an Ellipse count. Presses on the description text box or
            // labels are ignored, so editing doesn't report a click. Dummy dies are not
            // hit-testable.
            if ((sourceDie != null) && (e.OriginalSource is Ellipse))
            {
                // Reports the 1xx die id, not the control number.
                OnDieClicked(new DieEventArgs(sourceDie.DieId, sourceDie.Label));
            }
        }

        private void Die_DescriptionChanged(string newText, IDieUnit dieCntrl)
        {
            // Bubbling up the event chain
            if (this.DieDescriptionChanged != null)
            {
                this.DieDescriptionChanged(newText, dieCntrl);
            }
        }

        #endregion

        #region Dynamic layout part


        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustMultiDieSize(e.NewSize);
        }

        private void AdjustMultiDieSize(Size newSize)
        {
            double scale = Math.Min(newSize.Height, newSize.Width); // get smaller one.
            // Uses the smaller side so the square layout fits uniformly. A 300x400 area gives a
            // scale of 300 / 517, about 0.58.
            double xScale = scale / WIDTH;

            multiDieContainer.LayoutTransform = new ScaleTransform(xScale, xScale);
        }



        #endregion

        #region IMultiDie interface implementation

        /// <summary>
        /// Gets the target visual element. If the XAML respects this usercontrol as the element, this usercontrol
        /// object member (i.e., implementation of this IMultiDie interface contract) will
        /// return 'this'.
        /// </summary>
        public FrameworkElement VisualElement
        {
            get
            {
                return this;
            }
        }

        //
        // Die ID validation process
        //
        // Input as die ids
        // Check if: id(integer) value belongs to a die ID that another toolkt will manage.
        // Output as error ids:
        // Iterate through die ids and check if the iteration item(integer id) is an RM-based ID.
        // If it does not, output them as elements of a list.

        public IList<int> GetInvalidDieIds(IList<int> ids)
        {
            // Only ids in the 100s range are checked. Other ids are left for other tools and never
            // reported, so 103 is invalid while 203 is not.
            return ids.Where(id => (id / 100 == 1) && !_dieMapping.Contains(id % 100)).ToList();
        }

        #endregion IMultiDie interface implementation

        #region Properties

        public bool UseLabelForDescription
        {
            get { return _useLabelForDescription; }
            set
            {
                _useLabelForDescription = value;

                // Pushes the mode to every die so all four show either the text box or the
                // bordered label, never a mix.
                for (int die = 1; die <= DieCount; ++die)
                {
                    var dieControl = GetDieById(die);
                    dieControl.UseLabelForDescription = value;
                }
            }
        }


        #endregion

    }
}
