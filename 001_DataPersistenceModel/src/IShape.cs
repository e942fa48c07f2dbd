using System.Drawing;

namespace DataPersistence.Model {
	/// <summary>
	/// Represents a shape which is able to be painted.
	/// </summary>
	public interface IShape {
		/// <summary>
		/// Each shape draws itself onto the given graphics surface.
		/// </summary>
		void Paint(Graphics graphics);
	}
}
