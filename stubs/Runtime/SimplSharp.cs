// Stand-in for the control processor's runtime library: the Crestron.SimplSharp types that the
// modules declare, in their plainest working form.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CEvent
    {
        readonly AutoResetEvent signal = new( false );

        public void Close() => signal.Close();
        public bool Reset() => signal.Reset();
        public bool Set() => signal.Set();
        public bool Wait( int timeOutInMs ) => signal.WaitOne( timeOutInMs );
    }

    public class CMutex
    {
        readonly Mutex mutex = new();

        public void Close() => mutex.Close();
        public void ReleaseMutex() => mutex.ReleaseMutex();
        public bool WaitForMutex() => mutex.WaitOne();
    }

    public class CCriticalSection
    {
        public void Enter() => Monitor.Enter( this );
        public void Leave() => Monitor.Exit( this );
    }
}
