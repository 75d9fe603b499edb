/*
 * Draws a status panel whose rows are stacked up from the bottom edge: an optional progress bar,
 * then an operation line, then a task line. The bar appears only when ShowProgressBar is set, and
 * each text row only when its text is non-empty. Most property setters store the value and
 * invalidate, and the Paint handler wired in InitializeComponent rebuilds the whole layout from
 * the fields on every paint. The bar fill comes from ProgressValue's position between ProgressMin
 * and ProgressMax, and an optional label to its right narrows the bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Text;

namespace NORVOLIO.GUIComponents
{
    public partial class ProgressPanel: Panel
    {
        /// <summary>
        /// Chooses the label beside the bar: a whole-number percentage, a value-of-total count, or
        /// None for no label, which lets the bar use the full width.
        /// </summary>
        public enum ProgressValueTypes
        {
            None,
            Percentage,
            Count,
        }

        private string taskText_;
        private string operationText_;
        private int progressMin_ = 0;
        private int progressMax_ = 100;
        private int progressValue_ = 50;
        private bool showProgressBar_ = true;
        private ProgressValueTypes progressValueType_ = ProgressValueTypes.Percentage;

        public ProgressPanel() {
            InitializeComponent();
            // Double buffering draws each paint off screen first, which avoids flicker when
            // setters invalidate repeatedly during progress updates.
            this.DoubleBuffered = true;
        }



        /// <summary>
        /// A null or empty value removes the task line and its 18 pixels from the layout.
        /// </summary>
        public string TaskText {
            get { return this.taskText_; }
            set {
                this.taskText_ = value;
                this.Invalidate();
            }
        }

        public string OperationText {
            get { return this.operationText_; }
            set {
                this.operationText_ = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value to leave out of generated code; the
        /// field itself gets the same value from its initialiser above.
        /// </summary>
        [DefaultValue(0)]
        public int ProgressMin {
            get { return this.progressMin_; }
            set { this.progressMin_ = value; }
        }

        [DefaultValue(100)]
        public int ProgressMax {
            get { return this.progressMax_; }
            set {
                this.progressMax_ = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Values outside the min to max range are kept as given; painting clamps only the fill
        /// ratio, while the Count label shows the raw difference.
        /// </summary>
        [DefaultValue(50)]
        public int ProgressValue {
            get { return this.progressValue_; }
            set {
                this.progressValue_ = value;
                this.Invalidate();
            }
        }

        [DefaultValue(true)]
        public bool ShowProgressBar {
            get { return this.showProgressBar_; }
            set {
                this.showProgressBar_ = value;
                this.Invalidate();
            }
        }

        [DefaultValue(ProgressValueTypes.Percentage)]
        public ProgressValueTypes ProgressValueType {
            get { return this.progressValueType_; }
            set {
                this.progressValueType_ = value;
                this.Invalidate();
            }
        }

        private void Panel_Paint(Object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;

            _ = ColourScheme.BackColour4;
            _ = ColourScheme.ForeColour;

            RectangleF boundsF = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

            // Row heights are in pixels, and rows are taken off the bottom in the order bar,
            // operation, task. With a client height of 60 and all three shown, bottom starts at
            // 59, the bar gets y 47, the operation text y 36 and the task text y 18, leaving the
            // top 18 pixels empty.
            const int taskTextHeight = 18;
            const int opTextHeight = 11;
            const int progBarHeight = 12;

            // These fonts are created on every paint and disposed at the end of this handler.
            var taskFont1 = new Font("Tahoma", 11);
            var opFont1 = new Font("Tahoma", 7);

            float dropShadowOffset = 1;

            // Starting one pixel up means the bar outline ends on the last visible row, because
            // DrawRectangle draws one pixel past the rectangle's height; Width - 1 does the same
            // on the right.
            int bottom = this.ClientRectangle.Height - 1;
            Rectangle? progBarRect = null;
            if (showProgressBar_) {
                progBarRect = new Rectangle(0, bottom - progBarHeight, this.ClientRectangle.Width - 1, progBarHeight);
                bottom -= progBarHeight;
            }

            Rectangle? opTextRect = null;
            if (!string.IsNullOrEmpty(OperationText)) {
                opTextRect = new Rectangle(0, bottom - opTextHeight, this.ClientRectangle.Width - 1, opTextHeight);
                bottom -= opTextHeight;
            }

            Rectangle? taskTextRect = null;
            if (!string.IsNullOrEmpty(taskText_)) {
                taskTextRect = new Rectangle(0, bottom - taskTextHeight, this.ClientRectangle.Width - 1, taskTextHeight);
                bottom -= taskTextHeight;
            }

            if (taskTextRect.HasValue && !string.IsNullOrEmpty(taskText_)) {
                var rect = taskTextRect.Value;

                var fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Near;
                // Far line alignment sets the text on the bottom of its row, next to the row
                // below.
                fmt.LineAlignment = StringAlignment.Far;

                // The shadow copy is drawn first, one pixel right and down in half-transparent
                // black, and then the ForeColor text goes on top.
                var textBounds = new RectangleF(rect.X + dropShadowOffset, rect.Y + dropShadowOffset, rect.Width, rect.Height);

                using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(128, Color.Black))) {
                    g.DrawString(taskText_, taskFont1, brush, textBounds, fmt);
                }

                using (var brush = new System.Drawing.SolidBrush(this.ForeColor)) {
                    g.DrawString(taskText_, taskFont1, brush, rect, fmt);
                }
                fmt.Dispose();
            }

            if (opTextRect.HasValue && !string.IsNullOrEmpty(operationText_)) {
                var rect = opTextRect.Value;
                var fmt = new StringFormat();
                fmt.Alignment = StringAlignment.Near;
                fmt.LineAlignment = StringAlignment.Far;

                var textBounds = new RectangleF(rect.X + dropShadowOffset, rect.Y + dropShadowOffset, rect.Width, rect.Height);
                using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(128, Color.Black))) {
                    g.DrawString(operationText_, opFont1, brush, textBounds, fmt);
                }
                using (var brush = new System.Drawing.SolidBrush(this.ForeColor)) {
                    g.DrawString(operationText_, opFont1, brush, rect, fmt);
                }
                fmt.Dispose();
            }



            if (showProgressBar_ && progBarRect.HasValue) {
                var rect = progBarRect.Value;

                int top = rect.Top;
                int right = this.ClientRectangle.Width - 1;

                // The ratio is where the value sits in the range: min 0, max 100 and value 50 give
                // 0.5. A zero range leaves it at 0 instead of dividing by zero, and clamping stops
                // values past either end from overfilling or underfilling the bar.
                double shownVal = (double)(progressMax_ - progressMin_);
                double ratio = 0;
                if (shownVal != 0) {
                    ratio = ((double)progressValue_ - progressMin_) / shownVal;
                }
                if (ratio < 0) ratio = 0;
                if (ratio > 1) ratio = 1;

                if (progressValueType_ != ProgressValueTypes.None) {
                    var sb = new StringBuilder();
                    switch (progressValueType_) {
                        case ProgressValueTypes.Percentage:
                            // Format "0" gives a whole number, so a ratio of 0.333 reads 33%.
                            sb.Append((ratio * 100).ToString("0"));
                            sb.Append("%");
                            break;
                        case ProgressValueTypes.Count:
                            // Both the value and the total count from the minimum, so min 5, max
                            // 10 and value 10 reads "5 of 5".
                            sb.Append(progressValue_ - progressMin_);
                            sb.Append(" of ");
                            sb.Append(progressMax_ - progressMin_);
                            break;
                    }
                    var str = sb.ToString();
                    // The label is measured so it can be right-aligned against right, inside a
                    // strip as tall as the bar that centres it vertically.
                    var strSize = g.MeasureString(str, opFont1);
                    var strBounds = new RectangleF(right - strSize.Width, top, strSize.Width, progBarHeight);
                    var textBounds = new RectangleF(strBounds.X + dropShadowOffset, strBounds.Y + dropShadowOffset, strBounds.Width, strBounds.Height);

                    StringFormat fmt = new StringFormat();
                    fmt.Alignment = StringAlignment.Center;
                    fmt.LineAlignment = StringAlignment.Center;

                    using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(128, Color.Black))) {
                        g.DrawString(str, opFont1, brush, textBounds, fmt);
                    }
                    using (var brush = new System.Drawing.SolidBrush(this.ForeColor)) {
                        g.DrawString(str, opFont1, brush, strBounds, fmt);
                    }
                    fmt.Dispose();
                    // Moving right leftward by the label width plus a 2-pixel gap ends the bar
                    // before the label; with right at 200 and a 30-pixel label, the outline is 168
                    // wide.
                    right -= (int)strSize.Width + 2;
                }

                var barOutlineBounds = new Rectangle(0, top, right, progBarHeight);

                using (var p = new System.Drawing.Pen(Color.FromArgb(128, 128, 128))) {
                    g.DrawRectangle(p, barOutlineBounds);
                }

                const int border = 2;
                int pad = border;
                // The fill starts 2 pixels inside the outline, and the +1 in both sizes leaves a
                // one-pixel gap to the outline on every side at ratio 1. With a 168-wide outline
                // and ratio 0.5, the fill is (164 × 0.5) + 1 = 83 wide and 12 - 4 + 1 = 9 tall.
                int barWidth = (int)((barOutlineBounds.Width - border * 2) * ratio) + 1;
                int barHeight = barOutlineBounds.Height - border * 2 + 1;

                var interiorBounds = new Rectangle(barOutlineBounds.Left + pad, barOutlineBounds.Top + pad, barWidth, barHeight);
                using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(224, 224, 224))) {
                    g.FillRectangle(brush, interiorBounds);
                }
            }
            taskFont1.Dispose();
            opFont1.Dispose();
        }
    }
}
