using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

using Sage.AOF;

namespace Sage.Windows.Forms.AOF
{
	/// <summary>
    /// A wrapper class around Application.ThreadExceptionEvent that allows for multiple event delegates to be added.
    /// </summary>
    public class ThreadExceptionHandlerChain
	{
        // signifies unique word for the threadexceptionchain object in the workingset
        private const string ThreadExceptionChain = "ThreadExceptionChain";

        /// <summary>
        /// Handles any exceptions on the windows application thread.
		///  This will set us up to handle all thread exceptions.
        /// </summary>
        public static event ThreadExceptionEventHandler ThreadException
        {
            // Application.ThreadException keeps every handler added to it on some runtimes (Mono),
            // so the dispatcher is detached before it is attached: one dispatcher stays. The real
            // handlers live in a per-thread list.
            add
            {
                // The key includes the current thread's hash code, so each UI thread keeps its own
                // list.
                string id = string.Format("{0}{1}", ThreadExceptionChain, Thread.CurrentThread.GetHashCode());
                Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                WorkingSet wg = new WorkingSet();
                ArrayList et = new ArrayList();
                if (wg.Contains(id, WorkingSetScope.Thread))
                {
                    et = (ArrayList)wg.GetValue(id, WorkingSetScope.Thread);
                }
                et.Add(value);
                // The list is stored only once. Later adds mutate the stored list in place.
                if (!wg.Contains(id, WorkingSetScope.Thread))
                {
                    wg.AddValue(id, et, WorkingSetScope.Thread);
                }
            }
            // Removes from the list, and detaches the dispatcher once the list is empty so that the
            // default handling applies again.
            remove
            {
                string id = string.Format("{0}{1}", ThreadExceptionChain, Thread.CurrentThread.GetHashCode());
                WorkingSet wg = new WorkingSet();
                if (wg.Contains(id, WorkingSetScope.Thread))
                {
                    ArrayList et = (ArrayList)wg.GetValue(id, WorkingSetScope.Thread);
                    et.Remove(value);
                    if (et.Count == 0) Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                }
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string id = string.Format("{0}{1}", ThreadExceptionChain, Thread.CurrentThread.GetHashCode());
            WorkingSet wg = new WorkingSet();
            if (wg.Contains(id, WorkingSetScope.Thread))
            {
                ArrayList et = (ArrayList)wg.GetValue(id, WorkingSetScope.Thread);
                // Handlers run in the order added, from a copy so that one may remove itself. An
                // exception from one stops the rest.
                foreach (ThreadExceptionEventHandler eeh in (ArrayList)et.Clone())
                {
                    eeh(sender, e);
                }
            }
        }
	}
}
