using Db4objects.Db4o;

namespace DataPersistenceTest
{
    /// <summary>
    /// The tests call the older Set and Get; db4o 8.0 names them Store and QueryByExample.
    /// </summary>
    public static class ObjectContainerExtensions
    {
        public static void Set(this IObjectContainer container, object obj)
        {
            container.Store(obj);
        }

        public static IObjectSet Get(this IObjectContainer container, object template)
        {
            return container.QueryByExample(template);
        }
    }
}
