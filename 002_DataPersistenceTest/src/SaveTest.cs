/*
 * Stores shapes and reads them back twice: once within the same open container, and once after
 * closing and reopening the file holding a ShapeList with a circle and a line.
 */
using System;
using System.Linq;
using Db4objects.Db4o;
using Db4objects.Db4o.Ext;
using Db4objects.Db4o.Collections;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DataPersistence.Model;
using System.Drawing;

namespace DataPersistenceTest
{
    [TestClass]
    public class SaveTest : AbstractTest
    {
        /// <summary>
        /// Test saving a simple set of values
        /// </summary>
        [TestMethod]
        public void TestSimpleSave()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {                
                IShape c = new Circle(new CPoint(1, 2), 5f);
                container.Set(c);

                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                Assert.AreEqual(c, circles[0]);
                // AreSame holds because the container still caches the stored instance, so Get
                // returns c itself rather than a copy.
                Assert.AreSame(c, circles[0]);
            }
        }

        /// <summary>
        /// Test saving a collection of objects with custom property
        /// </summary>
        [TestMethod]
        public void TestSaveDeepClass()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                Circle c = new Circle(new CPoint(50, 20), Color.Pink, 20);
                ShapeList shapes = new ShapeList();
                shapes.Add(c);
                shapes.Add(new Line(null, null));
                container.Set(shapes);
            }
            finally
            {
                if (container != null) container.Dispose();
            }

            // Reopening starts with an empty cache, so the list and its shapes are rebuilt from
            // the file.
            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet shapeLists = container.Get(typeof(ShapeList));
                Assert.AreEqual(1, shapeLists.Count);
                // test the right classes came back
                ShapeList shapes = (ShapeList)shapeLists[0];
                Assert.AreEqual(2, shapes.Count);

                Circle c = new Circle(new CPoint(50, 20), Color.Pink, 20);
                // The expected circle is a separate instance, so this passes only through Circle's
                // value equality. It also needs activation to have loaded the list's first element
                // with its fields.
                Assert.AreEqual(c, shapes[0]);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }
    }
}
