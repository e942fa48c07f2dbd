/*
 * Composite shape that paints its shapes in insertion order, so later shapes are drawn over
 * earlier ones.
 */
using System;
using System.Collections.Generic;

namespace DataPersistence.Model {
	/// <summary>
	/// Represents a list of arbitrary shapes which are able to be painted.
	/// </summary>
	public class ShapeList : IShape {
		private IList<IShape> shapeList;

		public ShapeList() {
			this.shapeList = new List<IShape>();
		}

		public void Add(IShape shape) {
			this.shapeList.Add(shape);
		}

		public void Remove(IShape shape) {
			// Removes the first shape that Equals the argument, and does nothing if none does.
			this.shapeList.Remove(shape);
		}

		public int Count {
			get { return this.shapeList.Count; }
		}

		public IShape this[int index] {
			get { return this.shapeList[index]; }
			set { this.shapeList[index] = value; }
		}

		public override bool Equals(object obj) {
			if (obj == null || !(obj is ShapeList)) {
				return false;
			}
			ShapeList slObj = obj as ShapeList;
			// List<T> does not override Equals, so this compares the inner lists by reference.
			// Each ShapeList creates its own list, so an instance equals only itself.
			return shapeList.Equals(slObj.shapeList);
		}

		public override int GetHashCode() {
			return shapeList.GetHashCode();
		}

		public override string ToString() {
			return shapeList.ToString();
		}

		public void Paint(System.Drawing.Graphics graphics) {
			foreach(IShape shape in shapeList) {
				shape.Paint(graphics);
			}
		}
	}
}
