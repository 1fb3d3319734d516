using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// The surface a multi-die plug-in offers its host.
    /// </summary>
    public interface IMultiDie
    {
        /// <summary>
        /// The element the host shows.
        /// </summary>
        FrameworkElement VisualElement { get; }

        /// <summary>
        /// Gets the die unit of the given die number, or null when there is none.
        /// </summary>
        IDieUnit this[int dieNumber] { get; }

        /// <summary>
        /// Background color of every die.
        /// </summary>
        Color DieColor { get; set; }

        /// <summary>
        /// Background of the whole control.
        /// </summary>
        Brush MultiDieBackground { get; set; }

        /// <summary>
        /// Border color of the whole control.
        /// </summary>
        Brush MultiDieBorderColor { get; set; }

        /// <summary>
        /// Wether or not the descriptions are shown in labels instead of text boxes.
        /// </summary>
        bool UseLabelForDescription { get; set; }

        /// <summary>
        /// Adds one legend key with its color.
        /// </summary>
        void AddLegend(string text, Color color);

        /// <summary>
        /// Adds every legend key with its color.
        /// </summary>
        void AddLegendBunch(IDictionary<string, Color> legendBunch);

        /// <summary>
        /// Returns the ids of the given ones that this plug-in should manage but has no die for.
        /// </summary>
        IList<int> GetInvalidDieIds(IList<int> ids);

        /// <summary>
        /// Returns the description of each die by its control number.
        /// </summary>
        IDictionary<int, string> GetDiesDescriptions();

        /// <summary>
        /// Resets every die to its default state.
        /// </summary>
        void ResetToDefault();

        /// <summary>
        /// Raised when a die is clicked.
        /// </summary>
        event DieClickedHandler DieClicked;

        /// <summary>
        /// Raised when a die's description is edited.
        /// </summary>
        event DieDescriptionChangedHandler DieDescriptionChanged;
    }
}
