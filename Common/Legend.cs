using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// Keeps the legend: each color key with the color its dies are highlighted in.
    /// </summary>
    public class Legend
    {
        private Dictionary<string, Color> _legendPair = new Dictionary<string, Color>();

        /// <summary>
        /// Color of each legend key.
        /// </summary>
        public IDictionary<string, Color> LegendPair
        {
            get { return _legendPair; }
        }

        /// <summary>
        /// Checks and stores one legend key with its color.
        /// </summary>
        /// <exception cref="ArgumentException">The text is null or empty, or already in the legend.</exception>
        public void AddLegend(string text, Color color)
        {
            // An empty key means "no highlight", so it can't be a legend key.
            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentException("A legend text must not be null or empty.", "text");
            }
            if (_legendPair.ContainsKey(text))
            {
                throw new ArgumentException("The legend already has the text '" + text + "'.", "text");
            }

            _legendPair.Add(text, color);
        }
    }
}
