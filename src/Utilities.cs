using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORVOLIO.GUIComponents
{
	/// <summary>
	/// Utility functions for drawing etc.
	/// </summary>
	internal static class Utilities
	{
		/// <summary>
		/// Draws a 'Curved' rectangle using the specified graphcis object, filled with FillBrush and outlined by LinePen
		/// </summary>
		/// <param name="g">The Graphics Object</param>
		/// <param name="Bounds">The bouding rectangle of the object</param>
		/// <param name="FillBrush">The brush to use to fill the path</param>
		/// <param name="LinePen">the pen to use to draw the path</param>
		public static void CurvedRect(Graphics g, RectangleF Bounds, Brush FillBrush, Pen LinePen)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				// The corner diameter is fixed at 16 units, whatever the size of the bounds.
				float curveSize = 16.0f;
				//now Make a path
				path.StartFigure();
				path.AddArc(Bounds.Left, Bounds.Top, curveSize, curveSize, 180, 90);
				// The right-hand arcs end 2 units inside the right edge and the bottom arcs 1 unit
				// above the bottom edge, keeping the outline inside the bounds. For example, with
				// Right = 100 the right arcs start at x = 82.
				path.AddArc(Bounds.Right - curveSize - 2, Bounds.Top, curveSize, curveSize, 270, 90);
				path.AddArc(Bounds.Right - curveSize - 2, Bounds.Bottom - curveSize - 1, curveSize, curveSize, 0, 90);
				path.AddArc(Bounds.Left, Bounds.Bottom - curveSize - 1, curveSize, curveSize, 90, 90);
				path.CloseFigure();

				// Either brush or pen may be null to skip that step. The fill comes first so the
				// outline is drawn over its edge.
				if (FillBrush != null)
					g.FillPath(FillBrush, path);
				if (LinePen != null)
					g.DrawPath(LinePen, path);

			}
		}

		/// <summary>
		/// Draws a rectangle using the specified graphcis object, filled with FillBrush and outlined by LinePen
		/// </summary>
		/// <param name="g">The Graphics Object</param>
		/// <param name="Bounds">The bouding rectangle of the object</param>
		/// <param name="FillBrush">The brush to use to fill the path</param>
		/// <param name="LinePen">the pen to use to draw the path</param>
		public static void Rect(Graphics g, RectangleF Bounds, Brush FillBrush, Pen LinePen)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.StartFigure();
				// Width and height shrink by 1 so a 1-pixel outline on the right and bottom edges
				// stays inside the bounds.
				path.AddRectangle(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1));
				path.CloseFigure();
				if (FillBrush != null)
					g.FillPath(FillBrush, path);
				if (LinePen != null)
					g.DrawPath(LinePen, path);
			}
		}

		/// <summary>
		/// Utility function to lighten (or Darken) a colour by 'adj'
		/// </summary>
		/// <param name="InColour"></param>
		/// <param name="adj"></param>
		/// <returns></returns>
		public static Color Lighten(Color InColour, double adj)
		{
			HSLColor col = new HSLColor(InColour);
			// Luminosity is multiplied, not offset: adj above 1 lightens, below 1 darkens, and 0
			// gives black.
			col.Luminosity *= adj;
			return (Color)col;
		}
	}
}
