using System;
using System.Collections.Generic;
using System.Drawing;
using NORVOLIO.GUIComponents;

namespace Example
{
    /// <summary>
    /// Shows one of each control on a StyledForm, as a program using the library would.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var form = new StyledForm { Text = "NORVOLIO.GUIComponents", InfoText = "Example", AllowResize = true, NotificationsEnabled = true, ClientSize = new Size(900, 560) };
            var label = new NORVOLIOLabel { Text = "Results show here", Bounds = new Rectangle(12, 330, 160, 60) };
            var click = new NORVOLIO.GUIComponents.Button("&Click me") { Bounds = new Rectangle(12, 40, 160, 36) };
            int clicks = 0;
            click.Click += (s, e) => label.Text = "Clicked " + ++clicks + " times";
            var msgBox = new NORVOLIO.GUIComponents.Button("&MsgBox") { Bounds = new Rectangle(12, 84, 160, 36) };
            msgBox.Click += (s, e) => label.Text = "MsgBox: " + MsgBox.Show(form, "Save the changes?", "MsgBox", MsgBoxButtons.YesNoCancel, MsgBoxIcon.Question);
            var userInput = new NORVOLIO.GUIComponents.Button("&UserInput") { Bounds = new Rectangle(12, 128, 160, 36) };
            userInput.Click += (s, e) =>
            {
                var input = new UserInput("Enter two numbers", "UserInput", new UserInput.NumericEntryDef("First", 0, 10, 3), new UserInput.NumericEntryDef("Second", 0, 100, 50)).GetInput();
                label.Text = "UserInput: " + input.Result + ", " + input.Entry1Value + ", " + input.Entry2Value;
            };

            var chart = new Chart { Bounds = new Rectangle(184, 260, 700, 280) };
            chart.AxisX.Title = "Time";
            chart.AxisX.Maximum = 10;
            chart.AxisY.Title = "Value";
            chart.AddSeries("Series");
            for (int x = 0; x <= 10; x++)
            {
                chart.Series["Series"].Points.Add(new ChartSeries.ChartDataPoint(x, x * x));
            }

            form.Controls.AddRange(new System.Windows.Forms.Control[]
            {
                click, msgBox, userInput, label, chart,
                new NORVOLIOCheckBox { Text = "Check box", Checked = true, Bounds = new Rectangle(12, 172, 160, 20) },
                new NORVOLIORadioButton { Text = "Radio button", Checked = true, Bounds = new Rectangle(12, 198, 160, 20) },
                new TransparentLabel { Text = "Transparent label", ForeColor = Color.White, Bounds = new Rectangle(12, 224, 160, 20) },
                new PictureBoxEx { Image = SystemIcons.Information.ToBitmap(), BorderColor = Color.Orange, Bounds = new Rectangle(12, 250, 64, 64) },
                new NORVOLIO.GUIComponents.Panel { PanelText = "Panel", PanelBottomText = "Bottom text", Tint = Color.FromArgb(0, 0, 64), Bounds = new Rectangle(184, 40, 260, 100) },
                new ProgressPanel { TaskText = "Task", OperationText = "Operation", ProgressValue = 60, Bounds = new Rectangle(184, 150, 260, 50) },
                new LinearChart { Value = 5, PointPercentage = new[] { 10, 30, 50, 70, 90, 100 }, DataMarkers = new Dictionary<int, LinearChart.DataMarker> { { 10, new LinearChart.DataMarker { Fill = Color.Red, Outline = Color.Black } } }, Location = new Point(460, 40) },
            });
            System.Windows.Forms.Application.Run(form);
        }
    }
}
