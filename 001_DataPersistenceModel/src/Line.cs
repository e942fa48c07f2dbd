/*
 * Models a line segment by start point, end point and color, compares segments by value, and draws
 * the segment on a Graphics surface.
 */
using System;
using System.Drawing;

namespace DataPersistence.Model {
	/// <summary>
	/// Represents a line with a start and end point and a color
	/// </summary>
	public class Line : IShape {
		private CPoint start, end;
		private Color color;

		public Line(CPoint start, CPoint end) : this(start, end, default(Color)) {}

		public Line(CPoint start, CPoint end, Color color) {
			this.start = start;
			this.end = end;
			this.color = color;
		}

		public CPoint Start {
			get { return this.start; }
			set { this.start = value; }
		}

		public CPoint End {
			get { return this.end; }
			set { this.end = value; }
		}

		public Color Color {
			get { return this.color; }
			set { this.color = value; }
		}

		public override bool Equals(object obj) {
			if(obj == null || !(obj is Line)) {
				return false;
			}
			Line lObj = obj as Line;
			// Endpoints are matched in order, so a segment and its reverse are not equal, and a
			// null endpoint equals only null.
			return (lObj.start == null ? start == null : lObj.start.Equals(start)) &&
			       (lObj.end == null ? end == null : lObj.end.Equals(end)) &&
			       lObj.color.Equals(color);
		}
	
		public override int GetHashCode() {
			// The sum ignores endpoint order, so reversed segments share a hash, which is allowed
			// for unequal objects.
			return (start == null ? 0 : start.GetHashCode()) + 
			       (end == null ? 0 : end.GetHashCode()) +
			       color.GetHashCode();
		}

		public override string ToString() {
			// Prints the color by its name.
			return string.Format("Line [{0}, {1}, {2}]", start, end, color.Name);
		}

		public void Paint(Graphics graphics) {
			using(Pen pen = new Pen(color)) {
				// Both endpoints must be non-null here.
				graphics.DrawLine(pen, start.X, start.Y, end.X, end.Y);
			}
		}
	}
}
