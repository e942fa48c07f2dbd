/*
 * Checks how deleting stored shapes affects the points they reference. Without cascade, a deleted
 * circle leaves its point in the file. With cascade on delete, the point goes too, even when
 * another line still references it.
 */
using System;
using System.Linq;
using Db4objects.Db4o;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DataPersistence.Model;

namespace DataPersistenceTest
{
    /// <summary>
    /// Each test opens the same database file, which AbstractTest deletes before every test, so
    /// no test sees what an earlier one left behind.
    /// </summary>
    [TestClass]
    public class DeleteTest : AbstractTest
    {
        [TestMethod]
        public void TestSimpleDelete()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {
                Circle c = new Circle(new CPoint(1, 2), 0f);
                container.Set(c);

                // Purge drops c from the container's reference cache, so the following Get loads a
                // fresh instance from the file and the delete acts on that stored copy.
                container.Ext().Purge(c);
                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                container.Delete(circles[0]);
                Assert.AreEqual(0, container.Get(typeof(Circle)).Count);

                // Cascade on delete is off here, so the circle's CPoint stays stored: 1 point.
                Assert.AreEqual(1, container.Get(typeof(CPoint)).Count);
            }
        }

        [TestMethod]
        public void TestDeleteWithCascadeOn()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {
                // Set before the delete, this makes deleting a Circle also delete the objects its
                // fields reference, so the point count below drops to 0.
                container.Ext().Configure().ObjectClass(typeof(Circle)).CascadeOnDelete(true);

                Circle c = new Circle(new CPoint(1, 2), 0f);
                container.Set(c);

                container.Ext().Purge(c);
                IObjectSet circles = container.Get(typeof(Circle));
                Assert.AreEqual(1, circles.Count);
                container.Delete(circles[0]);
                Assert.AreEqual(0, container.Get(typeof(Circle)).Count);

                Assert.AreEqual(0, container.Get(typeof(CPoint)).Count);
            }
        }

        [TestMethod]
        public void TestDeleteSharedObject()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                container.Ext().Configure().ObjectClass(typeof(Line)).CascadeOnDelete(true);

                CPoint p = new CPoint(99, 100);

                Line l = new Line(p, null);
                container.Set(l);
                Line l2 = new Line(p, null);
                container.Set(l2);

                container.Delete(l); // don't really matter which one we delete
            }
            finally
            {
                if (container != null) container.Dispose();
            }
            // Reopening reads the surviving line from the file. Its shared point was deleted along
            // with the other line, so the test expects Start to be null.
            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet lines = container.Get(typeof(Line));
                Assert.IsNull(((Line)lines[0]).Start);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }
    }
}
