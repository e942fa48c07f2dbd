/*
 * Gives each test class a shared database file path. It resets that file before every test and
 * removes stored shape lists after every test. It also offers a fixed set of six shapes that the
 * query tests count against.
 */
using Db4objects.Db4o;
using DataPersistence.Model;
using System.Drawing;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DataPersistenceTest
{
    public class AbstractTest
    {
        protected const string DB_PATH = "db4odatabase.data";

        /// <summary>
        /// Every test begins on an empty database file.
        /// </summary>
        [TestInitialize]
        public void Pre()
        {
            // File.Delete does not throw when the file is absent, so the first run needs no
            // existence check.
            File.Delete(DB_PATH);
        }

        [TestCleanup]
        public void Post()
        {
            // Reopens the file after the test has closed its own container; the finally block
            // closes it even if a delete throws.
            IObjectContainer container = Db4oFactory.OpenFile(DB_PATH);
            try
            {
                IObjectSet allShapeLists = container.Get(typeof(ShapeList));
                while (allShapeLists.HasNext()) container.Delete(allShapeLists.Next());
            }
            finally
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Example values from the reference
        /// </summary>
        protected static void FillUpContainer(IObjectContainer container)
        {
            // Four circles, two of them with radius 10, and two pink lines whose start points
            // differ only in x.
            container.Set(new Circle(new CPoint(0, 5), 0));
            container.Set(new Circle(new CPoint(20, 30), 0));
            container.Set(new Circle(new CPoint(60, 30), Color.Blue, 10));
            container.Set(new Circle(new CPoint(70, 70), Color.Red, 10));
            container.Set(new Line(new CPoint(10, 0), new CPoint(0, 10), Color.Pink));
            container.Set(new Line(new CPoint(15, 0), new CPoint(0, 15), Color.Pink));
        }
    }
}
