/*
 * Models a circle by center, radius and color, compares circles by value, and draws the outline on
 * a Graphics surface.
 */
using System;
using System.Drawing;

namespace DataPersistence.Model {
	/// <summary>
	/// Represents a circle with a given center, radius, and color
	/// </summary>
	public class Circle : IShape {
		private CPoint center;
		private Color color;
		private float radius;

		public Circle(CPoint center, float radius) : this(center, default(Color), radius) {}

		public Circle(CPoint center, Color color, float radius) {
			this.center = center;
			this.color = color;
			this.radius = radius;
		}

		public CPoint Center {
			get { return center; }
			set { center = value; }
		}

		public Color Color {
			get { return color; }
			set { color = value; }
		}

		public float Radius {
			get { return radius; }
			set { radius = value; }
		}

		public override bool Equals(object obj) {
			if(obj == null || !(obj is Circle)) {
				return false;
			}

			Circle cObj = obj as Circle;
			// Centers match when both are null or when they are equal, and the radius is compared
			// as an exact float with no tolerance.
			return (cObj.center == null ? center == null : cObj.center.Equals(center)) && 
			       cObj.radius == radius && cObj.color.Equals(color);
		}

		public override int GetHashCode() {
			// Sums the same fields that Equals compares, so equal circles get the same hash.
			return (center == null? 0 : center.GetHashCode()) + color.GetHashCode() + radius.GetHashCode();
		}

		public override string ToString() {
			return string.Format("Circle [{0}, {1}, {2}]", center, radius, color);
		}

		public void Paint(Graphics graphics) {
			using(Pen pen = new Pen(color)) {
				// The ellipse is drawn in the square around the center: center (5, 5) with radius
				// 2 gives a box at (3, 3) that is 4 wide and 4 high. The center must not be null
				// here.
				graphics.DrawEllipse(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
			}
		}
	}
}
