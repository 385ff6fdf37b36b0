using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Crestron.Logos.SplusObjects;
using Xunit;

// Every rig redirects the console to read what the modules print, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>A bridge stand-in on 127.0.0.host and the three modules joined to it by the start.</summary>
sealed class Rig : IDisposable
{
    const int Timeout = 5000;
    public readonly Bridge Bridge;
    readonly Dictionary<string, SplusObject> modules;
    readonly List<string> lines = new();
    readonly Printed printed = new();

    /// <param name="points">The bridge's points, or null for no bridge at all.</param>
    public Rig( int host, string points = "01,00,64 13,32,3C", string sensorId = "1", string shadeId = "2" )
    {
        Console.SetOut( printed );
        var address = "127.0.0." + host;
        if ( points != null )
            Bridge = new Bridge( IPAddress.Parse( address ), points.Split( ' ' ) );
        modules = Program.Start( address, sensorId, shadeId, line => { lock ( lines ) lines.Add( line ); } );
    }

    public void Do( string command ) => Program.Execute( modules, command );

    public void Clear()
    {
        lock ( lines )
            lines.Clear();
    }

    public string[] Lines()
    {
        lock ( lines )
            return lines.ToArray();
    }

    /// <summary>Waits until each output line has been reported since the last Clear.</summary>
    public void Expect( params string[] wanted ) =>
        Assert.True( SpinWait.SpinUntil( () => wanted.All( Lines().Contains ), Timeout ),
                     "Missing: " + string.Join( " | ", wanted.Except( Lines() ) ) );

    public void ExpectPrinted( string text ) =>
        Assert.True( SpinWait.SpinUntil( () => printed.Contains( text ), Timeout ), "Not printed: " + text );

    public void ExpectHeld( int point, string status ) =>
        Assert.True( SpinWait.SpinUntil( () => Bridge.Points[ point - 1 ].Status == status, Timeout ),
                     $"Point {point} holds {Bridge.Points[ point - 1 ].Status}, not {status}" );

    public void Dispose() => Bridge?.Dispose();

    sealed class Printed : TextWriter
    {
        readonly StringBuilder text = new();

        public override Encoding Encoding => Encoding.UTF8;

        public override void Write( char value )
        {
            lock ( text )
                text.Append( value );
        }

        public override void Write( string value )
        {
            lock ( text )
                text.Append( value );
        }

        public bool Contains( string part )
        {
            lock ( text )
                return text.ToString().Contains( part );
        }
    }
}
