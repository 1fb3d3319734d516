/*
 * Shows the ST1 plug-in in a window and drives it only through IMultiDie and IDieUnit. Main
 * registers legend keys, sets the control's colors, then sets per-die state through the indexer.
 * The two control events rewrite the window title, and three buttons call ResetToDefault, toggle
 * UseLabelForDescription and report the descriptions and invalid ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using MultiDiePlugin.BRILETOR_ST1;
using MultiDiePlugin.Common;

namespace MultiDiePlugin.Example
{
    /// <summary>
    /// A short host: shows the ST1 plug-in in a window and drives it through IMultiDie and IDieUnit.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs its UI thread to be single-threaded apartment, or creating the Window and
        /// Application fails.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            IMultiDie multiDie = new DieSelectionControl();
            var window = new Window { Title = "ST1 example", Width = 560, Height = 620 };

            // Legends
            multiDie.AddLegendBunch(new Dictionary<string, Color> { { "A", Colors.LightGreen }, { "B", Colors.LightBlue } });
            multiDie.AddLegend("C", Colors.Orange);

            // Colors of the whole control
            multiDie.DieColor = Colors.SteelBlue;
            multiDie.MultiDieBackground = Brushes.White;
            multiDie.MultiDieBorderColor = Brushes.DarkBlue;

            // Per-die state
            foreach (int id in new[] { 102, 105, 106, 109 })
            {
                // The indexer returns null for a number with no die, so these four ids must be
                // ones the ST1 control has.
                multiDie[id].Label = "Die " + id;
            }
            multiDie[102].ColorKey = "A";
            multiDie[105].ColorKey = "X"; // not in the legend: shown yellow
            multiDie[102].Description = "first";
            multiDie[106].Description = "third";
            // Die 106 gets no ColorKey, so nothing highlights it and this background shows.
            multiDie[106].DieBackground = Colors.CadetBlue;
            // A dummy die is grey and not clickable, so clicks on 109 raise no DieClicked.
            multiDie[109].IsDummy = true;
            multiDie[105].ToolTip = "Key X is not in the legend";

            // Both handlers write the same title, so it shows whichever event came last.
            multiDie.DieClicked += e => window.Title = "Clicked " + e.DieId + " (" + e.Label + ")";
            multiDie.DieDescriptionChanged += (newText, dieUnit) => window.Title = "Die " + dieUnit.DieId + ": " + newText;

            var reset = new Button { Content = "Reset", Margin = new Thickness(4) };
            reset.Click += (s, e) => multiDie.ResetToDefault();
            var labels = new Button { Content = "Labels", Margin = new Thickness(4) };
            labels.Click += (s, e) => multiDie.UseLabelForDescription = !multiDie.UseLabelForDescription;
            var check = new Button { Content = "Check", Margin = new Thickness(4) };
            // Asks about two ids set up above (102, 105) and two others, 103 and 203.
            check.Click += (s, e) => MessageBox.Show(
                "Descriptions: " + string.Join(", ", multiDie.GetDiesDescriptions().Select(d => d.Key + " = \"" + d.Value + "\"")) +
                "\nInvalid of 102, 103, 105, 203: " + string.Join(", ", multiDie.GetInvalidDieIds(new List<int> { 102, 103, 105, 203 })));

            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(reset);
            buttons.Children.Add(labels);
            buttons.Children.Add(check);
            var panel = new DockPanel();
            // DockPanel lets its last child fill the space that is left, so the plug-in's element
            // takes everything below the buttons.
            DockPanel.SetDock(buttons, Dock.Top);
            panel.Children.Add(buttons);
            panel.Children.Add(multiDie.VisualElement);
            window.Content = panel;

            // Run blocks until the window closes.
            new Application().Run(window);
        }
    }
}
