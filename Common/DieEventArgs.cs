using System;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// Tells the host which die was clicked.
    /// </summary>
    public class DieEventArgs : EventArgs
    {
        public DieEventArgs(int dieId, string label)
        {
            DieId = dieId;
            Label = label;
        }

        /// <summary>
        /// Id of the clicked die.
        /// </summary>
        public int DieId { get; private set; }

        /// <summary>
        /// Label of the clicked die.
        /// </summary>
        public string Label { get; private set; }
    }

    /// <summary>
    /// Handles a click on a die.
    /// </summary>
    public delegate void DieClickedHandler(DieEventArgs e);

    /// <summary>
    /// Handles an edit of a die's description.
    /// </summary>
    public delegate void DieDescriptionChangedHandler(string newText, IDieUnit dieUnit);
}
