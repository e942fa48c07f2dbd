using System;

namespace DataPersistence.Model {
	/// <summary>
	/// Represents a point with integer coordinates, used as the position of the shapes
	/// </summary>
	public class CPoint {
		private int x, y;

		public CPoint(int x, int y) {
			this.x = x;
			this.y = y;
		}

		public int X {
			get { return x; }
			set { x = value; }
		}

		public int Y {
			get { return y; }
			set { y = value; }
		}

		public override bool Equals(object obj) {
			if(obj == null || !(obj is CPoint)) {
				return false;
			}
			CPoint pObj = obj as CPoint;
			return pObj.x == x && pObj.y == y;
		}

		public override int GetHashCode() {
			return x.GetHashCode() + y.GetHashCode();
		}

		public override string ToString() {
			return string.Format("CPoint [{0}, {1}]", x, y);
		}
	}
}
