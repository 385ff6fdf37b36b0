// Stand-in for the bridge that the modules drive: a small TCP server on port 23 of the address it
// is given, holding its points in memory and answering the text lines that the bridge module
// sends and parses. Usage: Bridge [address] [type,status,battery ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public class Bridge : IDisposable
{
    public class Point
    {
        public string Type, Status, Battery;
    }

    public const string Version = "2.4.1";
    public const string Mac = "02:00:00:0B:17:23";
    /// <summary>Milliseconds before each answer: a bridge answers a moment after the line, not at once.</summary>
    const int AnswerDelay = 20;
    static readonly Regex Request = new( @"^(\?POINTDEVICE|\?POINTSTATUS|\?POINTBATTERYGET|!POINTSET)-(\d{3})(?:,\$([0-9A-F]{2}))?$" );
    static readonly Regex Change = new( @"^(\d{3}),\$([0-9A-F]{2})$" );

    /// <summary>Point 001 first; each holds two-digit hex codes.</summary>
    public readonly List<Point> Points;
    readonly TcpListener listener;
    TcpClient current;

    /// <param name="points">One "type,status,battery" of hex codes a point, such as "01,00,64".</param>
    public Bridge( IPAddress address, IEnumerable<string> points )
    {
        Points = points.Select( codes => codes.Split( ',' ) )
                       .Select( codes => new Point { Type = codes[ 0 ], Status = codes[ 1 ], Battery = codes[ 2 ] } )
                       .ToList();
        listener = new TcpListener( address, 23 );
        listener.Start();
        new Thread( Serve ) { IsBackground = true }.Start();
    }

    /// <summary>"NNN,$SS" sets a point's status and tells the bridge module unasked; "drop" closes the link.</summary>
    public void Command( string line )
    {
        var change = Change.Match( line );
        if ( line == "drop" )
            current?.Close();
        else if ( change.Success && Find( change.Groups[ 1 ].Value ) is Point point )
        {
            point.Status = change.Groups[ 2 ].Value;
            Send( current, $"POINTSTATUS-{change.Groups[ 1 ].Value},${point.Status}" );
        }
        else
            Console.WriteLine( "Commands: NNN,$SS or drop" );
    }

    public void Dispose()
    {
        listener.Stop();
        current?.Close();
    }

    /// <summary>One connection at a time, one answer a line, or none.</summary>
    void Serve()
    {
        try
        {
            while ( true )
            {
                using var client = current = listener.AcceptTcpClient();
                var reader = new StreamReader( client.GetStream(), Encoding.Latin1 );
                try
                {
                    for ( var line = reader.ReadLine(); line != null; line = reader.ReadLine() )
                        if ( Answer( line ) is string answer )
                        {
                            Thread.Sleep( AnswerDelay );
                            Send( client, answer );
                        }
                }
                catch ( Exception e ) when ( e is IOException or ObjectDisposedException ) { }
            }
        }
        catch ( Exception e ) when ( e is SocketException or InvalidOperationException ) { }
    }

    string Answer( string line )
    {
        if ( line == "?BRIDGEINFO" )
            return $"Version: {Version}, MAC: {Mac}";
        if ( line == "?POINTCOUNT" )
            return Points.Count.ToString( "D3" );
        var request = Request.Match( line );
        var point = request.Success ? Find( request.Groups[ 2 ].Value ) : null;
        var value = request.Groups[ 3 ].Success ? request.Groups[ 3 ].Value : null;
        switch ( point == null ? null : request.Groups[ 1 ].Value )
        {
            case "?POINTDEVICE" when value == null: return "$" + point.Type;
            case "?POINTSTATUS" when value == null: return "$" + point.Status;
            case "?POINTBATTERYGET" when value == null: return "$" + point.Battery;
            case "!POINTSET" when value != null: point.Status = value; return null;
            default: return null;
        }
    }

    Point Find( string number )
    {
        var index = int.Parse( number ) - 1;
        return index >= 0 && index < Points.Count ? Points[ index ] : null;
    }

    void Send( TcpClient client, string line )
    {
        lock ( listener )
        {
            try
            {
                client?.GetStream().Write( Encoding.Latin1.GetBytes( line + "\r\n" ) );
            }
            catch ( Exception e ) when ( e is IOException or InvalidOperationException ) { }
        }
    }

    public static void Main( string[] args )
    {
        var named = args.Length > 0 && IPAddress.TryParse( args[ 0 ], out _ );
        var address = named ? IPAddress.Parse( args[ 0 ] ) : IPAddress.Loopback;
        using var bridge = new Bridge( address, args.Skip( named ? 1 : 0 ) );
        Console.WriteLine( $"Bridge listening on {address}:23 with {bridge.Points.Count} points" );
        for ( var line = Console.ReadLine(); line != null; line = Console.ReadLine() )
            bridge.Command( line.Trim() );
    }
}
