using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// One die unit of a multi-die plug-in, as the host reaches it through IMultiDie's indexer.
    /// </summary>
    public interface IDieUnit
    {
        /// <summary>
        /// Die id reported to the host (e.g. 102, 105, 106, 109 for ST1).
        /// </summary>
        int DieId { get; }

        /// <summary>
        /// Label shown on the die.
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// Description of the die.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Legend key that classifies the die; an empty key removes the highlight.
        /// </summary>
        string ColorKey { get; set; }

        /// <summary>
        /// Wether or not the die is a dummy one (grey, not clickable).
        /// </summary>
        bool IsDummy { get; set; }

        /// <summary>
        /// Highlight color of the die; Colors.Transparent means no highlight.
        /// </summary>
        Color HighlightColor { get; set; }

        /// <summary>
        /// Background color of the die, shown when there is no highlight.
        /// </summary>
        Color DieBackground { get; set; }

        /// <summary>
        /// Tooltip of the die.
        /// </summary>
        object ToolTip { get; set; }
    }
}
