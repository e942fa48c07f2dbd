/*
 * Stores one list holding a circle and a line in a db4o file, then reopens the file, prints every
 * stored shape list and paints them all onto one 200 by 200 picture saved as PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Db4objects.Db4o;
using DataPersistence.Model;

namespace DataPersistenceExample
{
    /// <summary>
    /// Stores a list of shapes in a db4o file, then reads every stored list back, prints its
    /// shapes and paints them into a PNG picture.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Both the database path and the picture path are needed; otherwise it prints the
            // usage line and exits with 1.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example.exe DATABASE_FILE PICTURE_PNG");
                return 1;
            }

            ShapeList shapes = new ShapeList();
            shapes.Add(new Circle(new CPoint(100, 100), Color.Red, 60));
            shapes.Add(new Line(new CPoint(20, 180), new CPoint(180, 20), Color.Blue));
            using (IObjectContainer container = Db4oFactory.OpenFile(args[0]))
            {
                container.Store(shapes);
            }

            using (IObjectContainer container = Db4oFactory.OpenFile(args[0]))
            using (Bitmap bitmap = new Bitmap(200, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // Lists stored by earlier runs on the same file are returned as well, so all of
                // them are painted over the same bitmap.
                foreach (ShapeList stored in container.Query<ShapeList>())
                {
                    for (int i = 0; i < stored.Count; i++)
                    {
                        Console.WriteLine(stored[i]);
                    }
                    stored.Paint(graphics);
                }
                bitmap.Save(args[1], ImageFormat.Png);
            }
            return 0;
        }
    }
}
