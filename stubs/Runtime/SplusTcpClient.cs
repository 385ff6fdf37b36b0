// Stand-in for the control processor's runtime library: the modules' TCP client, a real one on
// System.Net.Sockets. Its events run on its reader thread, one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    /// <summary>
    /// Reads each connection on its own background thread, which raises connect and status with 2,
    /// appends every chunk to SocketRxBuf before raising receive, and on close raises disconnect
    /// and status with 4.
    /// </summary>
    public class SocketEventInfo
    {
        public short SocketStatus;
    }

    public class SocketHandlerWrapper : InputChangeHandlerWrapper
    {
        public SocketHandlerWrapper( Func<object, object> handler, bool unused ) : base( handler, unused ) { }
    }

    public class SplusTcpClient
    {
        const short Connected = 2;
        const short BrokenRemotely = 4;

        public readonly CrestronString SocketRxBuf;
        public readonly List<SocketHandlerWrapper> OnSocketConnect = new();
        public readonly List<SocketHandlerWrapper> OnSocketDisconnect = new();
        public readonly List<SocketHandlerWrapper> OnSocketReceive = new();
        public readonly List<SocketHandlerWrapper> OnSocketStatus = new();
        TcpClient link;

        public SplusTcpClient( int bufferSize, SplusObject owner )
        {
            SocketRxBuf = new CrestronString( CrestronStringEncoding.eEncodingASCII, bufferSize, owner );
        }

        /// <summary>Returns 0 once connected, or -1; the reader thread then raises connect and status.</summary>
        internal int Connect( string address, int port )
        {
            var client = new TcpClient();
            try
            {
                client.Connect( address, port );
            }
            catch ( SocketException )
            {
                client.Dispose();
                return -1;
            }
            link = client;
            new Thread( () => Read( client ) ) { IsBackground = true }.Start();
            return 0;
        }

        internal int Send( string text )
        {
            var client = link;
            if ( client == null )
                return -1;
            try
            {
                client.GetStream().Write( Encoding.Latin1.GetBytes( text ) );
                return 0;
            }
            catch ( Exception e ) when ( e is IOException or InvalidOperationException )
            {
                return -1;
            }
        }

        void Read( TcpClient client )
        {
            Raise( OnSocketConnect, Connected );
            Raise( OnSocketStatus, Connected );
            var buffer = new byte[ 4096 ];
            try
            {
                int count;
                while ( ( count = client.GetStream().Read( buffer ) ) > 0 )
                {
                    SocketRxBuf.Set( SocketRxBuf.ToString() + Encoding.Latin1.GetString( buffer, 0, count ) );
                    Raise( OnSocketReceive, Connected );
                }
            }
            catch ( IOException ) { }
            client.Dispose();
            // Clears link only while it still holds this client, so a newer connection keeps its
            // own.
            Interlocked.CompareExchange( ref link, null, client );
            Raise( OnSocketDisconnect, BrokenRemotely );
            Raise( OnSocketStatus, BrokenRemotely );
        }

        void Raise( List<SocketHandlerWrapper> handlers, short status ) =>
            InputChangeHandlerWrapper.Raise( handlers, new SocketEventInfo { SocketStatus = status } );
    }
}
