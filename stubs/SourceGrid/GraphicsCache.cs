// Stand-in for DevAge.Drawing's GraphicsCache (used by the SourceGrid library): here only the
// Graphics a cell view draws on. Written from the callers in 003 only.
using System.Drawing;

namespace DevAge.Drawing
{
    public class GraphicsCache
    {
        private readonly Graphics _graphics;

        public GraphicsCache(Graphics graphics)
        {
            _graphics = graphics;
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }
    }
}
