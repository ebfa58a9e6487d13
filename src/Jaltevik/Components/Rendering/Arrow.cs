using System;
using System.Drawing;

namespace Jaltevik.Components.Rendering
{
	public class Arrow
	{
		/// <summary>
		/// This type hides System.Drawing.PointF inside Arrow. The arrow shapes below are given in
		/// units of radius, with the tip at X = 1.
		/// </summary>
		public struct PointF
		{
			internal float X;
			internal float Y;

			public PointF(float X, float Y)
			{
				this.X = X;
				this.Y = Y;
			}
		}



		/// <summary>
		/// draws an arrow with an line and a filling in a graphic with given parameters
		/// </summary>
		/// <param name="graphics">graphics object to which this shall be drawn</param>
		/// <param name="arrowDefinition">polygon coordinates, which shall be rotatet</param>
		/// <param name="outline">outline; if null, then does not use the pen to draw outline</param>
		/// <param name="filling">filling; if null, then does not fill</param>
		/// <param name="cx">center x-position of arrow in graphic</param>
		/// <param name="cy">center y-position of arrow in graphic</param>
		/// <param name="radius">radius for arrow rotation (here is the real size of the arrow)</param>
		/// <param name="direction">direction of the arrow (undegreed, as Double, with 0 = looking north, and increasing positions (<math>pi/2</math>) to east)</param>
		public static void FillArrow(Graphics graphics, PointF[] arrowDefinition,
			Pen outline, Brush filling, int cx, int cy, int radius, double direction)
		{
			// Both passes use the same rotated points, so the outline lines up exactly with the
			// filling.
			Point[] points = rotatePolyPoints(cx, cy, radius, direction, arrowDefinition);

			// The fill is drawn first so the outline stays visible on top of it. Either step is
			// skipped on null, and with both null nothing is drawn.
			if (filling != null)
				graphics.FillPolygon(filling, points);

			if (outline != null)
				graphics.DrawPolygon(outline, points);
		}

		private static Point[] rotatePolyPoints(int cx, int cy, int radius,
			double direction, PointF[] polyPoints)
		{
			Point[] pp = new Point[polyPoints.Length];
			// Sine and cosine are worked out once and pre-scaled by radius, so the loop only
			// multiplies and adds.
			double sinDir = Math.Sin(direction) * radius;
			double cosDir = Math.Cos(direction) * radius;

			for (int i = 0; i < polyPoints.Length; i++)
			{
				// Each point is scaled by radius, turned by direction and moved to (cx, cy). With
				// direction 0 and radius 10, the tip (1, 0) lands at (cx, cy - 10): north, as screen y
				// grows downward. The int cast truncates toward zero, so small arrows can lose up to a
				// pixel per point.
				pp[i].X = cx + (int)(polyPoints[i].X * sinDir - polyPoints[i].Y * cosDir);
				pp[i].Y = cy - (int)(polyPoints[i].X * cosDir + polyPoints[i].Y * sinDir);
			}

			return pp;
		}

		/// <summary>
		/// none-filled, 9x scale,no barb eet,
		/// best for none-animtion and auto-heading
		/// </summary>
		public static PointF[] HeadingBug =
					{
						new PointF(1f, 0f) ,
						new PointF(-0.8f, 0.4f ) ,
						new PointF(-0.6f, 0 ) ,
						new PointF(-0.8f, -0.4f) ,
					};

		/// <summary>
		/// filled, 2x scale, extra barb
		/// best for animation
		/// </summary>
		public static PointF[] ClassicalArrow =
					{
						new PointF(1f, 0) ,
						new PointF(-0.1f, 0.5f),
						new PointF(0.1f, 0.2f ) ,
						new PointF(-0.75f, 0.25f) ,
						new PointF(-0.75f, -0.25f) ,
						new PointF(0.1f, -0.2f) ,
						new PointF(-0.1f, -0.5f),
					};
	}
}
