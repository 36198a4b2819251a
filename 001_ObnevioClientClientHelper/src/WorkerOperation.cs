using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// Base class for background operations. Work is queued on the thread pool, and a shared
    /// semaphore limits how many run at once. Initialize must be called before any worker is
    /// launched.
    /// </summary>
    public abstract class WorkerOperation
    {
        public enum WorkerState
        {
            Uninitialized,
            Launching,
            Running,
            Finished,
        }

        protected string m_operationId; //operation ID
        protected bool m_cancel;
        private System.Threading.ManualResetEvent m_startEvent;
        
        //count of running workers
        public static long g_runningWorkerCount;

        private WorkerState m_workerState = WorkerState.Uninitialized;
        private static Semaphore g_workerSemaphore;

        /// <summary>
        /// Options to configure the workerOperation, this should include all important parameters so the work can be completed offline
        /// </summary>
        protected Dictionary<string, string> m_options;

        /// <summary>
        /// The parameters of the worker operation must be set by the constructor
        /// The worker operation should override this method to implement everything that must be done
        /// while the server is not connected. This includes all enumeration, work allocation, and other 
        /// preparation work.
        /// More often, this method will just call a session-connected method that could not be completed earlier.
        /// </summary>
        public abstract void DoWork();

        /// <summary>
        /// Sets the maximum number of concurrent operations. Calling it again replaces the
        /// semaphore, and workers that already hold a slot will release it to the old one.
        /// </summary>
        public static void Initialize(int operationLimit)
        {
            g_workerSemaphore = new Semaphore(operationLimit, operationLimit);
        }

        /// <summary>
        /// The current status
        /// </summary>
        private Dictionary<string, string> m_progressObj = new Dictionary<string, string>();

        /// <summary>
        /// Store parameters which may need to be updated. These parameters should be copied into the updated parameter progress object at the end of execution.
        /// This very basic in its implementation. Originally, it was proposed to use PropertyInfo in case of other object types are eventually allowed
        /// </summary>
        private Dictionary<string, string> m_updatedParameters = new Dictionary<string, string>();

        protected DateTime m_startTime = DateTime.MinValue;
        protected DateTime m_endTime = DateTime.MinValue;
        /// <param name="operationId">The operationId should generally be the item which the operation will execute on</param>
        public WorkerOperation(string operationId)
        {
            m_operationId = operationId;
        }

        /// <summary>
        /// Cancels the current operation
        /// </summary>
        public void Cancel()
        {
            m_cancel = true;
        }

        public bool IsCanceled()
        {
            return m_cancel;
        }

        public WorkerState GetWorkerState()
        {
            return m_workerState;
        }


        public DateTime GetStartTime()
        {
            return m_startTime;
        }

        public DateTime GetEndTime()
        {
            return m_endTime;
        }

        /// <summary>
        /// Update the status
        /// </summary>
        /// <param name="progressObj"></param>
        public void UpdateStatus(Dictionary<string, string> progressObj)
        {
            // Takes a copy so the caller can keep changing its own dictionary without affecting
            // the stored status.
            lock (this)
            {
                m_progressObj = new Dictionary<string, string>(progressObj);
            }
        }

        public void SetErrorMessage(string errMsg)
        {
            lock (this)
            {
                if (m_progressObj == null)
                {
                    m_progressObj = new Dictionary<string, string>();
                }
                m_progressObj["ErrorMessage"] = errMsg;
            }
        }

        /// <summary>
        /// Truncates an input string to maxLength chars
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLength"> the max length of the string</param>
        /// <returns></returns>
        private static string TruncateString(string input, int maxLength)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            if (input.Length > maxLength)
                return input.Substring(0, maxLength);
            else
                return input;
        }

        /// <summary>
        /// Set error message from exception
        /// </summary>
        /// <param name="ex"></param>
        public void SetError(Exception ex)
        {
            lock (this)
            {
                if (m_progressObj == null)
                {
                    m_progressObj = new Dictionary<string, string>();
                }
                m_progressObj["ErrorMessage"] = ex.Message;

                // gather extended error information
                StringBuilder extendedErrorInfo = new StringBuilder();
                try
                {
                    int exceptionCount = 0;
                    while (ex != null)
                    {
                        // The log text keeps only 100 characters per message, while the status
                        // entries below keep up to 2000. Each nested exception gets its own
                        // numbered keys, starting at 0 for the outermost.
                        extendedErrorInfo.AppendLine(string.Format("  Message: {0}", TruncateString(ex.Message, 100)));
                        extendedErrorInfo.AppendLine(string.Format("  Stack trace: {0}", ex.StackTrace));

                        m_progressObj[string.Format("ExceptionMessage{0}", exceptionCount)] = TruncateString(ex.Message, 2000);
                        m_progressObj[string.Format("ExceptionCallStack{0}", exceptionCount)] = ex.StackTrace;

                        ++exceptionCount;
                        ex = ex.InnerException;
                    }
                }
                catch (Exception)
                {
                    // swallow exceptions to prevent them from overwriting the original error
                }
                // Written after the loop, so whatever was gathered is still recorded even if the
                // walk stops partway.
                m_progressObj["ExtendedErrorInfo"] = extendedErrorInfo.ToString();
            }
        }

        /// <summary>
        /// Get the status
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetStatus()
        {
            // Returns the live dictionary rather than a copy, so a caller reading it can overlap
            // with later writes made under the lock.
            lock (this)
            {
                return m_progressObj;
            }
        }

        /// <summary>
        /// Set a single updated parameter. These parameters should be copied into the updated parameter progress object at the end of execution.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetUpdatedParameter(string key, string value)
        {
            m_updatedParameters[key] = value;
        }

        /// <summary>
        /// A wrapper for the real DoWork to handle any exceptions thrown
        /// </summary>
        private void InternalDoWorkWrapper()
        {
            Logger.Log("Beginning operation " + m_operationId, Logger.LogLevel.Informational);
            try
            {
                DoWork();
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex.Message);
                Logger.Log(ex, Logger.LogLevel.Critical);
            }
            Logger.Log("Completed operation " + m_operationId, Logger.LogLevel.Informational);
        }

        /// <summary>
        /// A wrapper for DoWork to set up variables to track when the worker starts and ends
        /// </summary>
        private void DoWorkWrapper()
        {
            // The worker is counted and the start event is signalled before it waits for a slot,
            // so LaunchWorker returns without waiting for the concurrency limit.
            Interlocked.Increment(ref g_runningWorkerCount);
            m_workerState = WorkerState.Running;
            m_startTime = DateTime.Now;
            m_startEvent.Set();
            bool inQueue = false;
            while (!m_cancel)
            {
                // Waits in one-second slices so a cancel request is noticed while the worker is
                // queued, without holding a slot.
                if (g_workerSemaphore.WaitOne(1000))
                {
                    inQueue = true;
                    break;
                }
            }
            // A cancel that arrives after a slot is taken still skips the work, and the slot is
            // released below.
            if (!m_cancel)
            {
                InternalDoWorkWrapper();
            }
            m_workerState = WorkerState.Finished;
            m_endTime = DateTime.Now;
            Interlocked.Decrement(ref g_runningWorkerCount);
            // The completion event is signalled before the slot is released, so a waiter woken by
            // it may briefly see the slot still taken.
            Program.g_workerCompletedEvent.Set();
            // Releases only when a slot was actually acquired; releasing without one would raise
            // the semaphore above its limit and throw.
            if (inQueue)
                g_workerSemaphore.Release();
        }

        /// <summary>
        /// Launch the worker as a WorkItem. Returns true if work item was launched, return false if fail
        /// </summary>
        /// <param name="options">Optional updated options. This allows the reuse of the same worker class and functions</param>
        /// <returns></returns>
        public bool LaunchWorker(Dictionary<string, string> options)
        {
            try
            {
                // The start event is disposed when the using block ends. WaitOne below makes sure
                // DoWorkWrapper has already set it before that happens.
                using (m_startEvent = new ManualResetEvent(false))
                {
                    m_options = options;

                    //Queue the work on the thread pool and wait until it has started
                    ThreadPool.QueueUserWorkItem(
                        delegate
                        {
                            try
                            {
                                DoWorkWrapper();
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex, Logger.LogLevel.Critical);
                            }
                        }
                    );

                    // Blocks until the pool thread has started running, not until the work is
                    // done. If the thread never starts, this call waits forever.
                    m_startEvent.WaitOne();
                    m_startEvent = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Critical);
                SetErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets a worker option value of the specified key as a string.
        /// </summary>
        /// <param name="key">The option key.</param>
        /// <returns>The value, or an empty string if no value was specified.</returns>
        protected string GetStringOptionValue(string key)
        {
            string value = "";
            // Throws if no options were supplied when the worker was launched. TryGetValue sets
            // value to null on a miss, so it is reset to an empty string.
            if (!m_options.TryGetValue(key, out value))
            {
                value = "";
            }

            return value;
        }

        /// <summary>
        /// Gets a worker option value of the specified key as a boolean.
        /// </summary>
        /// <param name="key">The option key.</param>
        /// <param name="defVal">The default value.</param>
        /// <returns>The value as a boolean, or the default value.</returns>
        protected bool GetBooleanOptionValue(string key, bool defVal)
        {
            string value = "";
            if (!m_options.TryGetValue(key, out value))
            {
                value = "";
            }

            if (string.IsNullOrEmpty(value))
            {
                return defVal;
            }

            // Only the first character is checked, case-insensitively, so "Yes", "true" and "1"
            // all count as true, and any other character gives the default.
            string lowerVal = value.Substring(0, 1);
            lowerVal = lowerVal.ToLower();

            if (lowerVal == "y" || lowerVal == "t" || lowerVal == "1")
            {
                return true;
            }
            else if (lowerVal == "n" || lowerVal == "f" || lowerVal == "0")
            {
                return false;
            }
            else
            {
                return defVal;
            }
        }

        /// <summary>
        /// Gets a worker option value of the specified key as an int.
        /// </summary>
        /// <param name="key">The option key.</param>
        /// <param name="defVal">The default value.</param>
        /// <returns>The value as an int, or the default value.</returns>
        protected int GetIntOptionValue(string key, int defVal)
        {
            string value = "";
            if (!m_options.TryGetValue(key, out value))
            {
                value = "";
            }

            if (string.IsNullOrEmpty(value))
            {
                return defVal;
            }

            int i;
            // A value that does not parse, including one outside the int range, returns the
            // default instead of throwing.
            if (int.TryParse(value, out i))
            {
                return i;
            }
            return defVal;
        }
    }
}
