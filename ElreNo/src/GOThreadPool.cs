using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvetix.GSUtils;

namespace ElreNo
{
    /// <summary>
    /// This class manages background thread usage, with the number of threads specified when the pool is created.
    /// </summary>
    public class GOThreadPool : IDisposable
    {
        /// <summary>
        /// Locked while the work queue or the worker threads are being read or changed.
        /// </summary>
        private static readonly Object _lock = new Object();

        private int totalThreadCount, availableThreadCount;
        private Queue<KeyValuePair<Object, Delegate>> queuedWork;
        private Thread queuedManagementThread;
        private Thread[] workerThreads;
        private bool _disposed = false;
        private bool _looping = true;

        /// <summary>
        /// Constructor to initialize the threadpool based on the desired amount of worker threads.                         
        /// Methods added to the queue via "QueueWorkItem" will be run on a separate thread as long as there is at least 1 thread that is available.      
        /// The pool will constantly monitor your work items and schedule a thread to run your work as one becomes available.
        /// </summary>
        /// <param name="totalThreadCount">The total number of methods that will be allowed to run at once (on separate threads).</param>
        public GOThreadPool(int totalThreadCount)
        {
            try
            {
                this.totalThreadCount = totalThreadCount;
                workerThreads = new Thread[totalThreadCount];
                for (int count = 0; count < totalThreadCount; count++)
                {
                    workerThreads[count] = null;
                }
                availableThreadCount = totalThreadCount;
                queuedWork = new Queue<KeyValuePair<Object, Delegate>>();
                queuedManagementThread = new Thread(ManageThreadQueue);
                queuedManagementThread.IsBackground = true;
                queuedManagementThread.Start();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Constructor exception?", ex);
            }
        }
        /// <summary>
        /// Deconstructor to dispose the object.
        /// </summary>
        ~GOThreadPool()
        {
            try
            {
                Dispose(false);
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "again this makes no sense", ex);
            }
        }

        /// <summary>
        /// Queue a method to run on a separate thread. 
        /// The method has to accept a parameter of Object.
        /// Construct the method object via 
        /// <example>ThreadPool tp = new ThreadPool(5);
        ///                  Dictionary<Object, Delegate> dict = new Dictionary<Object, Delegate>();
        ///                  Object objVar = "Hello World!";
        ///                  tp.QueueWorkItem(new KeyValuePair<Object, Delegate>(objVar, 
        ///                             new ParameterizedThreadStart(YourMethodHere)));
        /// </example>
        /// </summary>
        /// <param name="kvp"></param>
        public void QueueWorkItem(KeyValuePair<Object, Delegate> kvp)
        {
            try
            {
                lock (_lock)
                {
                    queuedWork.Enqueue(kvp);
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception queueing a work item in GOThreadPool", ex);
            }
        }

        /// <summary>
        /// Returns the currently available thread count. 
        /// Recommendation is that you do not check on this before calling the "QueueWorkItem".  
        /// The system will automatically queue up additional work to wait for an available thread and will get
        /// around to it in time.
        /// </summary>
        /// <returns>The number of currently available threads out of the constructor specified.</returns>
        public int GetAvailableThreadCount()
        {
            try
            {
                return availableThreadCount;
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception getting available thread count", ex);
                return 0;
            }
        }

        /// <summary>
        /// Method that allows you to check to see if the number of queued up 
        /// methods that are waiting to be run are at 0 and if there are no active methods
        /// currently running on separate threads
        /// </summary>
        /// <returns>True if there are still methods queued up or currently still running</returns>
        public bool HasMoreWork()
        {
            try
            {
                lock (_lock)
                {
                    bool anyThreadOpen = false;
                    foreach (Thread t in workerThreads)
                    {
                        if (t != null && t.IsAlive)
                        {
                            anyThreadOpen = true;
                        }
                    }
                    bool anyQueuedWork = false;
                    lock (queuedWork)
                    {
                        anyQueuedWork = (queuedWork.Count > 0);
                    }
                    return (anyThreadOpen || anyQueuedWork);
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception while checking for to see if I have more work.  Returning true.", ex);
                return true;
            }
        }

        /// <summary>
        /// Implementation of IDisposable.  Used when the ThreadPool object was defined in a using block.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception cleaning up the thread pool...", ex);
            }
        }

        public int GetWorkCount()
        {
            try
            {
                lock (queuedWork)
                {
                    return queuedWork.Count();
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception getting the work count returning 0", ex);
                return 0;
            }
        }

        /// <summary>
        /// Cleanup method to make sure there are no threads and other resources left allocated when the work is complete.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (!this._disposed)
                {
                    if (disposing)
                    {
                        _looping = false;
                        queuedManagementThread.Join();
                    }

                    _disposed = true;
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception disposing...", ex);
            }
        }

        /// <summary>
        /// Method that will be running on a separate thread constantly.  Will manage the worker threads that are 
        /// defined in the WorkerThreadPool.
        /// </summary>
        private void ManageThreadQueue()
        {
            try
            {
                while (_looping)
                {
                    CheckForFinishedThreads();
                    CheckForWork();
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception while running the manageThreadQueue method", ex);
            }

        }

        /// <summary>
        /// Method to check to see if there are any free worker threads that we can use for additional work, as well 
        /// as checking the overall thread pool to see if there is work to do.
        /// </summary>
        private void CheckForWork()
        {
            try
            {
                lock (_lock)
                {
                    if ((queuedWork.Count > 0) 
                        && (availableThreadCount > 0))
                    {
                        // assign queued work to each available thread in the pool
                        for (int x = 0; x < workerThreads.Length; x++)
                        {
                            if (workerThreads[x] == null)
                            {
                                lock (queuedWork)
                                {
                                    if (queuedWork.Count == 0)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        KeyValuePair<Object, Delegate> kvp = queuedWork.Dequeue();
                                        Delegate task = kvp.Value;
                                        workerThreads[x] = new Thread(task as ParameterizedThreadStart);
                                        availableThreadCount--;
                                        workerThreads[x].Start(kvp.Key);
                                    }
                                    catch (Exception ex)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", 
                                                    String.Format("Exception while trying to start a queued thread.  The queuedWork count is {0}", queuedWork.Count),
                                                    ex);
                                        break;
                                    }

                                }
                            }
                        }

                    }
                }
            }catch(Exception ex){
                MultiLogger.WriteToLog("ABRIDGED_LOG",
                        String.Format("Global exception while checking for more work to do in the connector."),ex);
            }
        }

        /// <summary>
        /// Method to loop through the list of threads that are currently running and determine if any of them have completed. 
        /// If it's completed we mark that thread as free in the list so that they may be added to it.
        /// </summary>
        private void CheckForFinishedThreads()
        {
            try
            {
                lock (_lock)
                {
                    for (int x = 0; x < totalThreadCount; x++)
                    {
                        if (workerThreads[x] != null
                               && !workerThreads[x].IsAlive)
                        {
                            workerThreads[x] = null;
                            availableThreadCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", 
                            "Exception checking for finished worker threads.", ex);
            }
        }



    }
}
