// Stand-in for Abeo.Controls' Utils: work run with a wait cursor and its message in the log.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Abeo.Controls
{
    public static class Utils
    {
        /// <summary>
        /// Awaits the work with the wait cursor shown; exceptions reach the caller.
        /// </summary>
        public static async Task DoWorkAsync(string message, Func<Task> work)
        {
            LotusAPI.Logger.Trace(message);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                await work();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
