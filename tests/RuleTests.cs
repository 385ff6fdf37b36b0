using Xunit;

/// <summary>The rules that the modules' features rest on: the codes the device modules read, and the error paths.</summary>
public class RuleTests
{
    [Fact]
    public void SensorStatusCodes_SetTheTextAndTheFlags()
    {
        using var rig = new Rig( 21 );
        var codes = new[]
        {
            ( "01", "Sensor Opened, Cover On", "1", "0" ), ( "02", "Sensor Unlocked, Cover On", "1", "0" ),
            ( "04", "Sensor Closed/Locked, Cover Off", "0", "1" ), ( "05", "Sensor Opened, Cover Off", "1", "1" ),
            ( "06", "Sensor Unlocked, Cover Off", "1", "1" ), ( "00", "Sensor Closed/Locked, Cover On", "0", "0" ),
        };

        // The Clear before each code matters: without it, a line left from an earlier code (such
        // as a flag of 1) could satisfy the wait.
        foreach ( var ( code, text, closedOpened, cover ) in codes )
        {
            rig.Clear();
            rig.Bridge.Command( "001,$" + code );
            rig.Expect( "sensor DEVICE_STATUS = " + text, "sensor DEVICE_CLOSED_OPENED = " + closedOpened, "sensor COVER_ON_OFF = " + cover );
        }
        // 3C gives the shade text and 07, which matches none of the six codes above, gives the
        // unknown text.
        rig.Bridge.Command( "001,$3C" );
        rig.Expect( "sensor DEVICE_STATUS = Shade Status" );
        rig.Bridge.Command( "001,$07" );
        rig.Expect( "sensor DEVICE_STATUS = Unknown Status" );
    }

    [Fact]
    public void SensorBatteryCodes_SetTheTextLevelAndImageBand() => CheckBatteries( new Rig( 22 ), "sensor", 1 );

    [Fact]
    public void ShadeBatteryCodes_SetTheTextLevelAndImageBand() => CheckBatteries( new Rig( 23 ), "shade", 2 );

    [Fact]
    public void SensorTypeCodes_NameTheType() => CheckTypes( new Rig( 24 ), "sensor", 1, "Window and Door / Entry Door (Open/Close)",
                                                             "Garage Door", "Entry Door Lock", "Shade / Blind" );

    [Fact]
    public void ShadeTypeCodes_NameTheType() => CheckTypes( new Rig( 25 ), "shade", 2, "Window and Door / Entry Door (Open/Close) Sensor",
                                                            "Garage Door Sensor", "Entry Door Lock Sensor", "Shade/Blind" );

    [Fact]
    public void InvalidDeviceId_PrintsSoAndAsksNothing()
    {
        // 0 and 129 sit just outside 1 to 128, so neither module sends a request and no line is
        // reported.
        using var rig = new Rig( 26, sensorId: "0", shadeId: "129" );

        rig.ExpectPrinted( "Device ID Invalid (1 - 128) or Not Entered, Value: 0" );
        rig.ExpectPrinted( "Device ID Invalid (1 - 128) or Not Entered, Value: 129" );
        Assert.Empty( rig.Lines() );
    }

    [Fact]
    public void FailedConnect_PrintsSoAndASetIsUnsuccessful()
    {
        // A null points value creates no bridge, so the connect fails; Dispose skips the null
        // Bridge.
        using var rig = new Rig( 27, points: null );
        rig.ExpectPrinted( "(MAIN): Failed to Connect to Bridge, IP: 127.0.0.27" );

        rig.Do( "press shade DOWN" );

        rig.ExpectPrinted( "(ElvovioControl): POINTSET Unsuccessful!" );
    }

    static void CheckBatteries( Rig rig, string module, int point )
    {
        // The tests build the Rig inline without a using statement, so this discard disposes it.
        using var _ = rig;
        // Codes are hex percentages: 3C is 60, so the level is 60 and the band is 3. 14 (20) gives
        // band 1 but 15 (21) gives band 2, and 50 (80) gives 4 but 51 (81) gives 5, which fixes
        // each band's upper edge.
        var batteries = new[]
        {
            ( "00", "Low Battery", "0", "0" ), ( "14", "20 Percent", "20", "1" ), ( "15", "21 Percent", "21", "2" ),
            ( "3C", "60 Percent", "60", "3" ), ( "50", "80 Percent", "80", "4" ), ( "51", "81 Percent", "81", "5" ),
            ( "64", "Battery Good", "100", "5" ),
        };
        foreach ( var ( code, text, level, image ) in batteries )
        {
            rig.Clear();
            rig.Bridge.Points[ point - 1 ].Battery = code;
            rig.Do( $"press {module} POLL_BATTERY_STATUS" );
            rig.Expect( $"{module} DEVICE_BATTERY = {text}", $"{module} BATTERY_LEVEL = {level}", $"{module} BATTERY_IMAGE_LEVEL = {image}" );
        }

        // Over 100: the text follows, the levels stay. The status reply after it shows that its handler is done.
        rig.Clear();
        // 65 is hex for 101.
        rig.Bridge.Points[ point - 1 ].Battery = "65";
        rig.Do( $"press {module} POLL_BATTERY_STATUS" );
        rig.Do( $"press {module} POLL_DEVICE_STATUS" );
        rig.Expect( $"{module} DEVICE_BATTERY = 101 Percent", $"bridge BRIDGE_RESPONSE = POINTSTATUS-00{point},${rig.Bridge.Points[ point - 1 ].Status}" );
        // Clear ran before the poll, so any battery level or image line here would come from the
        // over-100 code.
        Assert.DoesNotContain( rig.Lines(), line => line.StartsWith( $"{module} BATTERY_" ) );
    }

    static void CheckTypes( Rig rig, string module, int point, params string[] names )
    {
        using var _ = rig;
        // The names are matched to these codes by index.
        var codes = new[] { "01", "03", "0D", "13" };
        for ( var i = 0; i < codes.Length; i++ )
        {
            rig.Bridge.Points[ point - 1 ].Type = codes[ i ];
            rig.Do( $"press {module} POLL_DEVICE_TYPE" );
            rig.Expect( $"{module} DEVICE_TYPE = {names[ i ]}" );
        }
        rig.Bridge.Points[ point - 1 ].Type = "07";
        rig.Do( $"press {module} POLL_DEVICE_TYPE" );
        rig.Expect( $"{module} DEVICE_TYPE = Unknown Type" );
    }
}
