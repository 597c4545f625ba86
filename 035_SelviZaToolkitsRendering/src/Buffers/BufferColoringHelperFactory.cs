/*
 * Holds one capacity, fixed at construction, and hands it to every BufferColoringHelper that
 * BuildHelper creates, so all helpers from one factory share that capacity.
 */
namespace SelviZa.Toolkits.Rendering.Buffers
{
    public class BufferColoringHelperFactory
    {
        public BufferColoringHelperFactory(int capacity)
        {
            _Capacity = capacity;
        }

        public int BufferCapacity
        {
            get { return _Capacity; }
        }

        readonly int _Capacity;

        public BufferColoringHelper BuildHelper ()
        {
            return new BufferColoringHelper (BufferCapacity) ;
        }
    }
}
