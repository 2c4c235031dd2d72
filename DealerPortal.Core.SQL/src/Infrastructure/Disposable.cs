/*
 * Base for disposable classes: Dispose runs DisposeCore once and stops finalization, while the
 * finalizer only marks the object disposed without calling DisposeCore.
 */
using System;

namespace DealerPortal.Core.SQL.Infrastructure
{
    public class Disposable : IDisposable
    {
        private bool isDisposed;

        ~Disposable()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // A second Dispose call finds isDisposed set and skips DisposeCore.
            if (!isDisposed && disposing)
            {
                DisposeCore();
            }

            isDisposed = true;
        }

        protected virtual void DisposeCore()
        {
        }
    }
}
