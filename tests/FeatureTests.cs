/*
 * Drives the bridge, sensor and shade modules against a bridge through the start's joining, one
 * test per feature, pressing and setting inputs as typed lines do and checking the lines that
 * follow. Each test gives Rig its own number, which the first test's print shows as the last part
 * of the bridge address 127.0.0.N.
 */
using System.Linq;
using System.Threading;
using Xunit;

/// <summary>One test for each thing the modules do, through the start's joining of the modules.</summary>
public class FeatureTests
{
    [Fact]
    public void Link_ConnectsAtStartAndReconnectsOnceWhenTheBridgeDrops()
    {
        using var rig = new Rig( 11 );
        rig.ExpectPrinted( "(MAIN): Successfully Connected to Bridge, IP: 127.0.0.11" );

        // Closes the bridge's side of the link; the client's reader thread then sees the stream
        // end and raises disconnect and status 4.
        rig.Bridge.Command( "drop" );

        rig.ExpectPrinted( "(SOCKETSTATUS): Lost connection to the bridge, IP: 127.0.0.11" );
        rig.ExpectPrinted( "(SOCKETSTATUS): Successfully reconnected" );
        rig.Clear();
        // A poll after the reconnect shows that the new link carries requests and answers: point
        // 001's status 00 comes back.
        rig.Do( "press sensor POLL_DEVICE_STATUS" );
        rig.Expect( "bridge BRIDGE_RESPONSE = POINTSTATUS-001,$00" );
    }

    [Fact]
    public void SystemInfo_SetsVersionMacAndDeviceCount()
    {
        using var rig = new Rig( 12 );

        rig.Do( "press bridge SYSTEM_INFO" );

        // The bridge answers ?POINTCOUNT in three digits, so two points read 002.
        rig.Expect( "bridge VERSION = " + Bridge.Version, "bridge MAC_ADDRESS = " + Bridge.Mac, "bridge NUMBER_OF_DEVICES = 002" );
    }

    [Fact]
    public void UpdateAllDevices_AsksEveryPointAndTheMatchingModulesUpdate()
    {
        using var rig = new Rig( 13 );
        // Battery 32 hex is 50 and status 14 hex is 20, as the expected sensor battery and shade
        // level read.
        rig.Bridge.Points[ 0 ].Battery = "32";
        rig.Bridge.Points[ 1 ].Status = "14";
        rig.Clear();
        var replies = new[]
        {
            "POINTDEVICE-001,$01", "POINTSTATUS-001,$00", "POINTBATTERYGET-001,$32",
            "POINTDEVICE-002,$13", "POINTSTATUS-002,$14", "POINTBATTERYGET-002,$3C",
        }.Select( reply => "bridge BRIDGE_RESPONSE = " + reply ).ToArray();
        // Meanwhile system info and relayed requests go out on another thread, as on a processor.
        var other = new Thread( () =>
        {
            rig.Do( "press bridge SYSTEM_INFO" );
            rig.Do( "set bridge DEVICE_RESPONSE POINTBATTERYGET-002" );
            rig.Do( "set bridge DEVICE_RESPONSE POINTSTATUS-001" );
        } );
        // The bridge waits 20 ms before each answer, so these requests and the update's overlap.
        other.Start();

        rig.Do( "press bridge UPDATE_ALL_DEVICES" );
        other.Join();

        rig.Expect( "bridge NUMBER_OF_DEVICES = 002", "sensor DEVICE_BATTERY = 50 Percent", "shade SHADE_LEVEL_OUTPUT = 20" );
        rig.Expect( replies );
        // Each reply the other thread can draw is one of the six, so any other response line, such
        // as two answers run together, fails here.
        Assert.All( rig.Lines().Where( line => line.StartsWith( "bridge BRIDGE_RESPONSE" ) ), line => Assert.Contains( line, replies ) );
    }

    [Fact]
    public void RequestRelay_SendsQueuedRequestsAndPublishesTheReplies()
    {
        using var rig = new Rig( 14 );
        rig.Clear();

        // The bridge sends no line back for a point set and only stores the status.
        rig.Do( "set bridge DEVICE_RESPONSE POINTSET-002,$14" );
        rig.Do( "set bridge DEVICE_RESPONSE POINTBATTERYGET-001" );

        rig.ExpectHeld( 2, "14" );
        rig.Expect( "bridge BRIDGE_RESPONSE = POINTSTATUS-002,$14", "bridge BRIDGE_RESPONSE = POINTBATTERYGET-001,$64" );
    }

    [Fact]
    public void SensorTriggered_SetsLastTriggeredIdAndTheSensorsStatus()
    {
        using var rig = new Rig( 15 );

        // Sets point 001's status and sends POINTSTATUS-001,$01 with no request from any module.
        rig.Bridge.Command( "001,$01" );

        rig.Expect( "bridge LAST_TRIGGERED_ID = 001", "sensor DEVICE_STATUS = Sensor Opened, Cover On",
                    "sensor DEVICE_CLOSED_OPENED = 1" );
    }

    [Fact]
    public void SensorStartAndPolls_FollowTheBridgesAnswers()
    {
        using var rig = new Rig( 16 );
        rig.Expect( "sensor DEVICE_TYPE = Window and Door / Entry Door (Open/Close)",
                    "sensor DEVICE_STATUS = Sensor Closed/Locked, Cover On", "sensor DEVICE_BATTERY = Battery Good" );
        rig.Bridge.Points[ 0 ].Type = "03";
        rig.Bridge.Points[ 0 ].Status = "04";
        rig.Bridge.Points[ 0 ].Battery = "3C";

        rig.Do( "press sensor POLL_DEVICE_TYPE" );
        rig.Do( "press sensor POLL_DEVICE_STATUS" );
        rig.Do( "press sensor POLL_BATTERY_STATUS" );

        rig.Expect( "sensor DEVICE_TYPE = Garage Door", "sensor DEVICE_STATUS = Sensor Closed/Locked, Cover Off",
                    "sensor COVER_ON_OFF = 1", "sensor DEVICE_BATTERY = 60 Percent", "sensor BATTERY_LEVEL = 60",
                    "sensor BATTERY_IMAGE_LEVEL = 3" );
    }

    [Fact]
    public void ShadeStartAndPolls_FollowTheBridgesAnswers()
    {
        using var rig = new Rig( 17 );
        rig.Expect( "shade DEVICE_TYPE = Shade/Blind", "shade SHADE_LEVEL_OUTPUT = 50", "shade DEVICE_BATTERY = 60 Percent" );
        // Status 4B hex is 75 and battery 00 is 0, which give the expected level and low battery.
        rig.Bridge.Points[ 1 ].Type = "0D";
        rig.Bridge.Points[ 1 ].Status = "4B";
        rig.Bridge.Points[ 1 ].Battery = "00";

        rig.Do( "press shade POLL_DEVICE_TYPE" );
        rig.Do( "press shade POLL_DEVICE_STATUS" );
        rig.Do( "press shade POLL_BATTERY_STATUS" );

        rig.Expect( "shade DEVICE_TYPE = Entry Door Lock Sensor", "shade SHADE_LEVEL_OUTPUT = 75",
                    "shade DEVICE_BATTERY = Low Battery", "shade BATTERY_LEVEL = 0", "shade BATTERY_IMAGE_LEVEL = 0" );
    }

    [Fact]
    public void ShadeMoves_ReachTheBridgeAsPointSets()
    {
        using var rig = new Rig( 18 );
        var moves = new[]
        {
            ( "UP", "00" ), ( "DOWN", "64" ), ( "STOP", "6A" ), ( "TILT_UP", "68" ), ( "TILT_DOWN", "69" ),
            ( "MOVE_TO_SOFT_LOWER", "65" ), ( "MOVE_TO_SOFT_UPPER", "66" ), ( "MOVE_TO_FAVORITED_POSITION", "67" ),
        };

        // Presses run one at a time, so each held code is checked before the next press changes
        // it.
        foreach ( var ( signal, code ) in moves )
        {
            rig.Do( "press shade " + signal );
            rig.ExpectHeld( 2, code );
        }
    }

    [Fact]
    public void ShadeLevel_ShowsTheLevelAndSendsItAsTwoHexDigits()
    {
        using var rig = new Rig( 19 );

        // Levels go out as two hex digits: 5 as 05, and 80 as 50.
        rig.Do( "set shade SHADE_LEVEL_INPUT 5" );
        rig.Do( "press shade SET_LEVEL_FINAL" );
        rig.ExpectHeld( 2, "05" );
        rig.Do( "set shade SHADE_LEVEL_INPUT 80" );
        rig.Do( "press shade SET_LEVEL_FINAL" );

        rig.ExpectHeld( 2, "50" );
        rig.Expect( "shade SET_LEVEL = 5", "shade SET_LEVEL = 80" );
    }

    [Fact]
    public void ShadeToggle_GoesUpFromHalfOrMoreAndDownBelowIt()
    {
        using var rig = new Rig( 20 );

        // The start leaves the shade at level 50, so the first toggle sends 00; the bridge stores
        // 00 as the status, and the next toggle sends 64, which is 100.
        rig.Do( "press shade TOGGLE" );
        rig.ExpectHeld( 2, "00" );
        rig.Do( "press shade TOGGLE" );

        rig.ExpectHeld( 2, "64" );
    }
}
