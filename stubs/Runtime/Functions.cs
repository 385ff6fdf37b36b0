// Stand-in for the control processor's runtime library: the functions that the modules' code
// calls, with the behaviour their callers and comments read from them.
using System;
using System.Globalization;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( bool value ) => value;

        /// <summary>Gives the truth value back as it is: the modules hand it to TestForTrue or join it with &amp;&amp;.</summary>
        public static bool BoolToInt( bool value ) => value;

        /// <summary>Waits the given milliseconds.</summary>
        public static void Delay( int milliseconds ) => Thread.Sleep( milliseconds );

        public static int Length( CrestronString text ) => text.ToString().Length;

        /// <summary>The 1-based position of the first match, or 0.</summary>
        public static int Find( CrestronString match, CrestronString text ) =>
            text.ToString().IndexOf( match.ToString(), StringComparison.Ordinal ) + 1;

        /// <summary>Returns the text up to and including the first match and cuts it off the source.</summary>
        public static CrestronString Remove( CrestronString match, CrestronString source )
        {
            var text = source.ToString();
            var end = Find( match, source );
            if ( end == 0 )
                return "";
            end += match.ToString().Length - 1;
            source.Set( text.Substring( end ) );
            return text.Substring( 0, end );
        }

        public static CrestronString Left( CrestronString text, int count ) =>
            text.ToString().Substring( 0, Math.Clamp( count, 0, Length( text ) ) );

        public static CrestronString Right( CrestronString text, int count ) =>
            text.ToString().Substring( Length( text ) - Math.Clamp( count, 0, Length( text ) ) );

        public static void ClearBuffer( CrestronString buffer ) => buffer.Set( "" );

        /// <summary>Only the sign of the result matters.</summary>
        public static int CompareStrings( CrestronString left, CrestronString right ) =>
            string.CompareOrdinal( left.ToString(), right.ToString() );

        /// <summary>0 for empty or non-numeric text.</summary>
        public static int Atoi( CrestronString text ) => int.TryParse( text.ToString(), out var value ) ? value : 0;

        public static CrestronString ItoA( int value ) => value.ToString( CultureInfo.InvariantCulture );

        public static CrestronString ItoHex( int value ) => value.ToString( "X" );

        /// <summary>0 for empty or non-hex text.</summary>
        public static int HextoI( CrestronString text ) =>
            int.TryParse( text.ToString(), NumberStyles.AllowHexSpecifier, null, out var value ) ? value : 0;

        public static int SocketConnectClient( SplusTcpClient client, CrestronString address, ushort port, ushort reconnect ) =>
            client.Connect( address.ToString(), port );

        public static int SocketSend( SplusTcpClient client, CrestronString text ) => client.Send( text.ToString() );
    }
}
