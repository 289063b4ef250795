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
                WorkingSet workingSet = new WorkingSet();
                ArrayList handlers = new ArrayList();
                if (workingSet.Contains(id, WorkingSetScope.Thread))
                {
                    handlers = (ArrayList)workingSet.GetValue(id, WorkingSetScope.Thread);
                }
                handlers.Add(value);
                // The list is stored only once. Later adds mutate the stored list in place.
                if (!workingSet.Contains(id, WorkingSetScope.Thread))
                {
                    workingSet.AddValue(id, handlers, WorkingSetScope.Thread);
                }
            }
            // Removes from the list, and detaches the dispatcher once the list is empty so that the
            // default handling applies again.
            remove
            {
                string id = string.Format("{0}{1}", ThreadExceptionChain, Thread.CurrentThread.GetHashCode());
                WorkingSet workingSet = new WorkingSet();
                if (workingSet.Contains(id, WorkingSetScope.Thread))
                {
                    ArrayList handlers = (ArrayList)workingSet.GetValue(id, WorkingSetScope.Thread);
                    handlers.Remove(value);
                    if (handlers.Count == 0) Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                }
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string id = string.Format("{0}{1}", ThreadExceptionChain, Thread.CurrentThread.GetHashCode());
            WorkingSet workingSet = new WorkingSet();
            if (workingSet.Contains(id, WorkingSetScope.Thread))
            {
                ArrayList handlers = (ArrayList)workingSet.GetValue(id, WorkingSetScope.Thread);
                // Handlers run in the order added, from a copy so that one may remove itself. An
                // exception from one stops the rest.
                foreach (ThreadExceptionEventHandler handler in (ArrayList)handlers.Clone())
                {
                    handler(sender, e);
                }
            }
        }
	}
}
