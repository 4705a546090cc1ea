// Stand-in for CodeProject.ObjectPool's PooledObjectWrapper<T> (the package is not served here):
// the wrapper that carries a pooled object to the caller.
using System;

namespace CodeProject.ObjectPool
{
    public class PooledObjectWrapper<T> where T : class
    {
        public PooledObjectWrapper(T resource)
        {
            InternalResource = resource ?? throw new ArgumentNullException(nameof(resource));
        }

        public T InternalResource { get; }
    }
}
