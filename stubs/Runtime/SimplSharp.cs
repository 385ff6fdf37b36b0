// Stand-in for the control processor's runtime library: the Crestron.SimplSharp types that the
// modules declare, in their plainest working form, and one type for each further namespace that
// a module's usings name, so that the using compiles.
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

namespace Crestron.SimplSharp.CrestronSockets { internal class Named { } }
namespace Crestron.SimplSharp.CrestronIO { internal class Named { } }
namespace Crestron.SimplSharp.Cryptography.X509Certificates { internal class Named { } }
namespace Crestron.SimplSharp.Net.Http { internal class Named { } }
namespace Crestron.SimplSharp.Net.Https { internal class Named { } }
namespace Crestron.SimplSharp.CrestronXml { internal class Named { } }
namespace Crestron.SimplSharp.CrestronXmlLinq { internal class Named { } }
