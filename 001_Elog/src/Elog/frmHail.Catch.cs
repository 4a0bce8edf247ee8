/*
 * Nests a plain property class inside the form to hold one catch entry: a species string, a
 * decimal value, an integer and a flag.
 */
using System.Windows.Forms;

namespace Elog
{
   
    public partial class frmHail : Form
    {
       
        public class _catch
        {
            public string species { get; set; }
            public decimal kg { get; set; }
            public int cnt { get; set; }
            public bool bms { get; set; }
        }
    }

}
