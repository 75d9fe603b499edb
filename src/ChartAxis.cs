/*
 * Holds an axis's display settings: title, lower and upper bounds, an autoscale flag, whether
 * labels show, and a list of custom labels. All are plain settable state with defaults of 0 to
 * 1000, autoscale on and labels shown.
 */
using System;
using System.Collections.Generic;

namespace NORVOLIO.GUIComponents
{
    public class ChartAxis
    {
        private string title_;
        public string Title
        {
            get { return title_; }
            set { title_ = value; }
        }

        private double minimum_;
        public double Minimum
        {
            get { return minimum_; }
            set { minimum_ = value; }
        }

        private double maximum_ = 1000;
        public double Maximum
        {
            get { return maximum_; }
            set { maximum_ = value; }
        }

        /// <summary>
        /// Computed on every read from the two bounds rather than stored, so with the defaults it
        /// yields 1000 - 0 = 1000.
        /// </summary>
        public double Range
        {
            get { return maximum_ - minimum_; }
        }

        private bool autoscale_ = true;
        public bool Autoscale
        {
            get { return autoscale_; }
            set { autoscale_ = value; }
        }

        private List<CustomLabel> customLabels_ = new List<CustomLabel>();
        public List<CustomLabel> CustomLabels
        {
            get { return customLabels_; }
            set { customLabels_ = value; }
        }

        private bool showLabels_ = true;
        public bool ShowLabels
        {
            get { return showLabels_; }
            set { showLabels_ = value; }
        }

        /// <summary>
        /// Pairs a position on the axis with the text to show there.
        /// </summary>
        public class CustomLabel
        {
            public double Value;
            public string Label;

            public CustomLabel(double value, string label)
            {
                Value = value;
                Label = label;
            }
        }
    }
}
