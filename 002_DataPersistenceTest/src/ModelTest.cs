/*
 * Checks that points, circles and lines compare by value, and that a shape list paints its shapes
 * at the expected pixels.
 */
using System.Drawing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DataPersistence.Model;

namespace DataPersistenceTest
{
    /// <summary>
    /// The model's own rules that the persistence tests rest on: value equality and painting.
    /// </summary>
    [TestClass]
    public class ModelTest
    {
        [TestMethod]
        public void TestValueEquality()
        {
            Assert.AreEqual(new CPoint(1, 2), new CPoint(1, 2));
            Assert.AreNotEqual(new CPoint(1, 2), new CPoint(1, 3));

            // Circles with null centres are equal, but a null centre and a real centre differ,
            // whichever side of the comparison each is on.
            Assert.AreEqual(new Circle(null, 5f), new Circle(null, 5f));
            Assert.AreNotEqual(new Circle(null, 5f), new Circle(new CPoint(0, 0), 5f));
            Assert.AreNotEqual(new Circle(new CPoint(0, 0), 5f), new Circle(null, 5f));

            CPoint a = new CPoint(1, 2), b = new CPoint(3, 4);
            // Endpoint order counts, so a line differs from its reverse.
            Assert.AreNotEqual(new Line(a, b), new Line(b, a));
        }

        [TestMethod]
        public void TestPaintShapeList()
        {
            ShapeList shapes = new ShapeList();
            shapes.Add(new Circle(new CPoint(50, 50), Color.Red, 20));
            shapes.Add(new Line(new CPoint(10, 90), new CPoint(90, 90), Color.Blue));

            using (Bitmap bitmap = new Bitmap(100, 100))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    shapes.Paint(graphics);
                }
                // Pixel x 70 is the centre 50 plus the 20 given to the circle, so it lies on the
                // red edge; the centre pixel must keep ARGB 0, so the circle is outlined, not
                // filled.
                Assert.AreEqual(Color.Red.ToArgb(), bitmap.GetPixel(70, 50).ToArgb());
                Assert.AreEqual(Color.Blue.ToArgb(), bitmap.GetPixel(50, 90).ToArgb());
                Assert.AreEqual(0, bitmap.GetPixel(50, 50).ToArgb());
            }
        }
    }
}
