/*
 * Exercises four ways of reading objects back: activation depth on a ShapeList loaded from a
 * reopened file, query by example, a native query delegate, and SODA queries built from descended
 * field constraints. Every test except the activation one fills the file through FillUpContainer,
 * so the expected counts come from those six shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Db4objects.Db4o;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DataPersistence.Model;
using System.Drawing;
using Db4objects.Db4o.Query;

namespace DataPersistenceTest
{
    [TestClass]
    public class QueryTest : AbstractTest
    {
        [TestMethod]
        public void TestActivationDepth()
        {
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                ShapeList shapes = new ShapeList();
                shapes.Add(new Circle(new CPoint(50, 50), Color.Pink, 20));
                shapes.Add(new Line(new CPoint(10, 5), new CPoint(5, 10), Color.Purple));
                container.Set(shapes);
            }
            finally
            {
                if (container != null) container.Dispose();
            }

            // The file is reopened so the ShapeList must be loaded from disk, not returned from
            // the cache that still holds the objects just stored.
            container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                // only elements that are bellow two references to ShapeList are updated automatically
                container.Ext().Configure().ActivationDepth(2);
                // what are the activation depth requirements of this query?
                IObjectSet shapeLists = container.Get(typeof(ShapeList));
                Assert.AreEqual(1, shapeLists.Count);
                Assert.AreEqual(2, ((ShapeList)shapeLists[0]).Count);

                // circle not null
                Circle circle = (Circle)((ShapeList)shapeLists[0])[0];
                // At depth 2 the list and its element slots are loaded but the circle is left
                // inactive, so the test expects its fields to hold defaults: null, Color.Empty and
                // 0.
                Assert.IsNull(circle.Center);
                Assert.AreEqual(Color.Empty, circle.Color);
                Assert.AreEqual(0, circle.Radius);

                // but we can activate it ourselfs if we like
                container.Activate(circle, 1);
                Assert.IsNotNull(circle.Center);
                // Activating with depth 1 fills the circle's own fields and creates the Center
                // object, but leaves that point inactive, so its X still reads 0 until the next
                // Activate.
                Assert.AreEqual(0, circle.Center.X);
                Assert.AreEqual(Color.Pink, circle.Color);
                Assert.AreEqual(20, circle.Radius);

                // and what about centers?
                container.Activate(circle.Center, 1);
                Assert.AreEqual(50, circle.Center.X);
            }
            finally
            {
                if (container != null) container.Dispose();
            }
        }

        [TestMethod]
        public void TestQueryByExample()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {
                FillUpContainer(container);

                // find all circles
                IShape circle = new Circle(null, new Color(), 0f);
                // In query by example, null and default field values add no constraint, so this
                // template matches every stored Circle: 4.
                IObjectSet circles = container.Get(circle);
                Assert.AreEqual(4, circles.Count);

                // find all circles with a radius of 10
                circle = new Circle(null, new Color(), 10f);
                circles = container.Get(circle);
                Assert.AreEqual(2, circles.Count);

                // The nested template point constrains only x = 15, since its y is the default 0,
                // so of the two pink lines only the one starting at (15, 0) matches.
                IShape line = new Line(new CPoint(15, 0), null, Color.Pink);
                IObjectSet shapes = container.Get(line);
                Assert.AreEqual(1, shapes.Count);
            }
        }

        [TestMethod]
        public void TestNativeQuery()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {
                FillUpContainer(container);

                IList<Circle> shapes = container.Query(delegate(Circle circle)
                {
                    // The delegate is evaluated per stored Circle; it excludes only the blue
                    // circle, since none has a radius above 10, leaving 3 of 4.
                    return circle.Color != Color.Blue && circle.Radius <= 10;
                });
                Assert.AreEqual(3, shapes.Count);
            }
        }

        [TestMethod]
        public void TestSODA1()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {
                FillUpContainer(container);

                // find all circles where center.x < 100, center.y > 6 and radius != 10
                IQuery q = container.Query();
                q.Constrain(typeof(Circle));
                // Descend takes stored field names, so these strings must match the field names
                // inside Circle and CPoint.
                IQuery discriminator = q.Descend("center").Descend("x");
                IConstraint tresholdX = discriminator.Constrain(100).Smaller();
                IQuery discriminatorY = q.Descend("center").Descend("y");
                IConstraint tresholdY = discriminatorY.Constrain(6).Greater();
                IQuery discriminatorRadius = q.Descend("radius");
                IConstraint radius = discriminatorRadius.Constrain(10f).Not();
                // Constraints added to one query combine with AND by default. (0,5) fails y > 6,
                // and the two radius-10 circles fail radius != 10, so only (20,30) remains.
                IObjectSet results = q.Execute();

                Assert.AreEqual(1, results.Count);
                Assert.AreEqual(new Circle(new CPoint(20, 30), 0), results[0]);
            }
        }

        [TestMethod]
        public void TestSODA2()
        {
            using (IObjectContainer container = Db4oFactory.OpenFile(DB_PATH))
            {
                FillUpContainer(container);

                // find all circles where (center.x < 100 and center.y > 6) or radius != 10
                IQuery q = container.Query();
                q.Constrain(typeof(Circle));
                IQuery discriminator = q.Descend("center").Descend("x");
                IConstraint tresholdX = discriminator.Constrain(100).Smaller();
                IQuery discriminatorY = q.Descend("center").Descend("y");
                // And/Or combine the returned constraints explicitly: (20,30), (60,30) and (70,70)
                // meet both point bounds, (0,5) meets the radius bound, so there are 4 results.
                IConstraint tresholdY = discriminatorY.Constrain(6).Greater().And(tresholdX);
                IQuery discriminatorRadius = q.Descend("radius");
                IConstraint radius = discriminatorRadius.Constrain(10.00f).Not().Or(tresholdY);
                IObjectSet results = q.Execute();

                Assert.AreEqual(4, results.Count);
            }
        }
    }
}
