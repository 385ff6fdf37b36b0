// The start: does the part of the program that loads the modules on a processor. It creates the
// bridge, sensor and shade modules, gives them their parameters, joins their signals, starts them,
// prints every output change, and drives their inputs from typed lines.
// Usage: Example <bridge address> <sensor id> <shade id>, then lines such as
// "press shade UP" or "set shade SHADE_LEVEL_INPUT 50".
using System;
using System.Collections.Generic;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using UserModule_ELVOVIO_INSYNCTIVE_SHADE_AND_BLIND;
using UserModule_OBVIBEX;
using UserModule_ZALBERIO;

public static class Program
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.NonPublic;

    public static void Main( string[] args )
    {
        if ( args.Length != 3 )
        {
            Console.WriteLine( "Usage: Example <bridge address> <sensor id> <shade id>" );
            return;
        }
        var modules = Start( args[ 0 ], args[ 1 ], args[ 2 ], Console.WriteLine );
        for ( var line = Console.ReadLine(); line != null; line = Console.ReadLine() )
            Execute( modules, line );
    }

    /// <summary>Creates, sets up, joins and starts the modules; each output change goes to report.</summary>
    public static Dictionary<string, SplusObject> Start( string address, string sensorId, string shadeId, Action<string> report )
    {
        var bridge = new UserModuleClass_ZALBERIO( "bridge", "1", CrestronStringEncoding.eEncodingASCII );
        var devices = new SplusObject[]
        {
            new UserModuleClass_OBVIBEX( "sensor", "2", CrestronStringEncoding.eEncodingASCII ),
            new UserModuleClass_ELVOVIO_INSYNCTIVE_SHADE_AND_BLIND( "shade", "3", CrestronStringEncoding.eEncodingASCII ),
        };
        var modules = new Dictionary<string, SplusObject> { [ "bridge" ] = bridge, [ "sensor" ] = devices[ 0 ], [ "shade" ] = devices[ 1 ] };
        foreach ( var ( name, module ) in modules )
        {
            module.LogosSplusInitialize();
            foreach ( var field in module.GetType().GetFields( Fields ) )
                switch ( field.GetValue( module ) )
                {
                    case StringOutput text: text.Changed += value => report( $"{name} {field.Name} = {value}" ); break;
                    case OutputSig signal: signal.Changed += value => report( $"{name} {field.Name} = {value}" ); break;
                }
        }
        Signal<StringParameter>( bridge, "IP_ADDRESS" ).UpdateValue( address );
        Signal<StringParameter>( devices[ 0 ], "DEVICEID" ).UpdateValue( sensorId );
        Signal<StringParameter>( devices[ 1 ], "DEVICEID" ).UpdateValue( shadeId );
        var requests = Signal<StringInput>( bridge, "DEVICE_RESPONSE" );
        var replies = Signal<StringOutput>( bridge, "BRIDGE_RESPONSE" );
        foreach ( var device in devices )
        {
            var deviceReplies = Signal<StringInput>( device, "BRIDGE_RESPONSE" );
            Signal<StringOutput>( device, "DEVICE_RESPONSE" ).Changed += value => requests.UpdateValue( value );
            replies.Changed += value => deviceReplies.UpdateValue( value );
        }
        foreach ( var module in modules.Values )
            module.InitializationComplete();
        foreach ( var module in modules.Values )
            module.FunctionMain( null );
        return modules;
    }

    /// <summary>"press module SIGNAL" pushes and releases; "set module SIGNAL value" sets an analog or string input.</summary>
    public static void Execute( Dictionary<string, SplusObject> modules, string line )
    {
        var words = line.Trim().Split( ' ', 4, StringSplitOptions.RemoveEmptyEntries );
        if ( words.Length < 3 || !modules.TryGetValue( words[ 1 ], out var module ) )
        {
            Console.WriteLine( $"Unknown module or command: {line}" );
            return;
        }
        switch ( words[ 0 ], module.GetType().GetField( words[ 2 ], Fields )?.GetValue( module ), words.Length )
        {
            case ("press", DigitalInput input, 3):
                input.Value = 1;
                input.Value = 0;
                break;
            case ("set", AnalogInput input, 4) when ushort.TryParse( words[ 3 ], out var level ):
                input.UshortValue = level;
                break;
            case ("set", StringInput input, 4):
                input.UpdateValue( words[ 3 ] );
                break;
            default:
                Console.WriteLine( $"Unknown signal: {line}" );
                break;
        }
    }

    static T Signal<T>( SplusObject module, string name ) => (T)module.GetType().GetField( name, Fields ).GetValue( module );
}
