/*
 * Holds a Besked, and on every assignment through besked, passes the new value to OnBeskedModtaget
 * if a handler is attached.
 */
using Elog.Classes;

namespace Elog.Integrations.Services
{
    public class MessageReceivedHelper
    {
        private Besked _besked;

        public Besked besked
        {
            get { return _besked; }
            set
            {
                _besked = value;
                if (OnBeskedModtaget == null) return;
                OnBeskedModtaget(_besked);
            }
        }

        public Action<Besked> OnBeskedModtaget;
    }
}
