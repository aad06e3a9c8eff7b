using System;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace AeccEarthWorkPlan
{
    /// <summary>
    /// Provides supports for accessing specified database object.
    /// </summary>
    /// <typeparam name="ObjectType">The type of database object.</typeparam>
    public class EWPObjectReadWrite<ObjectType> : IDisposable where ObjectType: DBObject
    {

        /// <summary>
        /// The database object to be handled.
        /// </summary>
        public ObjectType DbObject { get; private set; }

        /// <summary>
        /// The transaction for use to open database object.
        /// </summary>
        private Transaction transaction;

        /// <summary>
        /// To sign the object disposed is or not.
        /// </summary>
        private bool disposed = false;

        #region IDisposable member functions
        /// <summary>
        /// This destructor will run only if the Dispose method 
        /// does not get called.
        /// </summary>
        ~EWPObjectReadWrite()
        {
            // Passing false leaves the transaction untouched on the finalizer thread.
            Dispose(false);
        }


        /// <summary>
        /// Implements Dispose method of IDisposable interface.
        /// This Dispose do the actual close operation.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running the cleanup a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Commits and releases the transaction.
        /// </summary>
        /// <param name="disposing">Whether the call comes from Dispose rather than the finalizer.</param>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The finally block releases the transaction even when Commit throws, but only on
                // the Dispose path.
                try
                {
                    // Commit the transaction if there is one, on the Dispose path only.
                    if (disposing && this.transaction != null)
                        this.transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception e)
                {
                    // The ErrorStatus and the original exception are kept, so callers can still
                    // check the status code.
                    throw new Autodesk.AutoCAD.Runtime.Exception(e.ErrorStatus,
                        "Transation commit failed.", e);
                }
                finally
                {
                    // Set even when the commit throws, so a failed commit is not attempted again.
                    this.disposed = true;
                    // Dispose the transaction if currently it still holds the RxObject.
                    if (disposing)
                        if (this.transaction != null)
                            this.transaction.Dispose();
                }
            }
        }
        #endregion
    }
}
