/*
 * Lazily creates one shared InteractiveClass the first time Instance is read, and returns that
 * same object on later reads.
 */
namespace Pelvilia.Pcs.UI.Main
{
    public class InteractiveClass
    {
        private static InteractiveClass _instance;
        public static InteractiveClass Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InteractiveClass();
                }
                return _instance;
            }
        }
    }
}
