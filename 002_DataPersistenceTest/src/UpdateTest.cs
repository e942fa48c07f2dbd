/*
 * Shows which changes a second Set on an already stored circle writes to the file. Each test
 * stores a circle, reads it back in the same container, changes it and calls Set again. It then
 * reopens the file so the check reads stored values instead of the cached objects.
 */
using System;
using System.Linq;
using Db4objects.Db4o;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DataPersistence.Model;
using System.Drawing;

namespace DataPersistenceTest
{
    [TestClass]
    public class UpdateTest : AbstractTest
    {
        [TestMethod]
        public void TestUpdate()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                Circle c1 = new Circle(null, Color.Red, 0);
                container.Set(c1);
                IObjectSet circles = container.Get(typeof(Circle));
                // Get returns the cached c1 itself, so c2 is the same object. Set therefore
                // updates it in place instead of storing a second circle, and the count stays 1.
                Circle c2 = (Circle)circles[0];
                c2.Color = Color.Blue;
                container.Set(c2);
            }
            finally
            {
                if (container != null) container.Dispose();
            }

            // Reopening matters here: in the first container c2.Color is already blue in memory,
            // whatever was written.
            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                Assert.AreEqual(Color.Blue, ((Circle)circles[0]).Color);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }

        [TestMethod]
        public void TestUpdateChildren()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                CPoint p = new CPoint(10, 20);
                Circle c1 = new Circle(p, 0);
                container.Set(c1);
                IObjectSet circles = container.Get(typeof(Circle));
                Circle c2 = (Circle)circles[0];
                // This changes a field of the already stored CPoint, not of the Circle.
                c2.Center.X = 30;
                // With the default update depth, Set writes only the circle's own fields, so the
                // new X of its existing point is not saved.
                container.Set(c2);
            }
            finally
            {
                if (container != null) container.Dispose();
            }

            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                Circle circle = (Circle)circles[0];
                // The reloaded point still has the X of 10 it was first stored with.
                Assert.AreEqual(10, circle.Center.X);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }

        [TestMethod]
        public void TestUpdateNewChildren()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                CPoint p = new CPoint(10, 20);
                Circle c1 = new Circle(p, 0);
                container.Set(c1);
                IObjectSet circles = container.Get(typeof(Circle));
                Circle c2 = (Circle)circles[0];
                // A point the container has never seen is stored as new when the circle is set,
                // and the circle's reference now points to it, so the file holds X = 30.
                c2.Center = new CPoint(30, 20);
                container.Set(c2);
            }
            finally
            {
                if (container != null) container.Dispose();
            }

            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                Circle circle = (Circle)circles[0];
                Assert.AreEqual(30, circle.Center.X);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }

        [TestMethod]
        public void TestUpdateWithCascadeUpdateOn()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                // Configured before Set, cascade on update makes Set on a Circle also write the
                // objects it references, so the point's changed X of 30 reaches the file.
                container.Ext().Configure().ObjectClass(typeof(Circle)).CascadeOnUpdate(true);
                CPoint p = new CPoint(10, 20);
                Circle c1 = new Circle(p, 0);
                container.Set(c1);
                IObjectSet circles = container.Get(typeof(Circle));
                Circle c2 = (Circle)circles[0];
                c2.Center.X = 30;
                container.Set(c2);
            }
            finally
            {
                if (container != null) container.Dispose();
            }

            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                Circle circle = (Circle)circles[0];
                Assert.AreEqual(30, circle.Center.X);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }
    }
}
