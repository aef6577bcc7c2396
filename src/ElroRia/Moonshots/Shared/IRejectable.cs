/*
 * Rejects with an Exception, the type IPromise failure callbacks receive.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public interface IRejectable
    {
        void Reject(Exception ex);
    }
}
