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
            // Passing false commits the transaction but leaves it undisposed.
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
                    // Commit the transaction if there is one.
                    if (this.transaction != null)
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
                    // Dispose the transaction if currently it still holds the RxObject.
                    if (disposing)
                        if (this.transaction != null)
                            this.transaction.Dispose();
                }
                // Reached only when the commit succeeds; after a failed commit the flag stays
                // false, so a later Dispose call commits again.
                this.disposed = true;
            }
        }
        #endregion
    }
}
