/*
 * Stores the most recently assigned Besked and passes each assigned value, null included, to the
 * OnBeskedModtaget callback during the assignment.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;

namespace ElogSupport.Services.Utility
{
    public class MessageReceivedHelper
    {
        private Besked _besked;

        public Action<Besked> OnBeskedModtaget;

        public Besked besked
        {
            get { return _besked; }
            set
            {
                _besked = value;
                // Without a callback the value is only stored; a callback attached later does not
                // receive it.
                if (OnBeskedModtaget == null)
                    return;
                OnBeskedModtaget(_besked);
            }
        }

    }
}
