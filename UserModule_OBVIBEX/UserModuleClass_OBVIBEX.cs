/*
 * Turns three poll pulses into text commands for a bridge, and parses the bridge's replies into
 * status outputs for one device point. TOTHREEDIGIT zero-pads the DEVICEID parameter to three
 * digits, and the REQUEST methods append it to a POINTDEVICE, POINTSTATUS or POINTBATTERYGET
 * command written to DEVICE_RESPONSE. FunctionMain sends all three commands once at start-up when
 * the ID is 1 to 128. Each change on BRIDGE_RESPONSE is checked for the same padded ID, then for
 * each command keyword in turn, and the text after the first comma is mapped to door, cover,
 * battery and device-type outputs. LogosSplusInitialize must run first, because it creates every
 * signal and attaches the four event handlers.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;

namespace UserModule_OBVIBEX
{
    /// <summary>
    /// Each instance serves one device point. The handlers work on local buffers, so the only state
    /// kept between events is the last value written to each output signal.
    /// </summary>
    public class UserModuleClass_OBVIBEX : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();

        /// <summary>
        /// Index constants. Each signal kind has its own numbering starting at 0.
        /// LogosSplusInitialize uses each constant both to construct the signal and as its key in
        /// the list for that kind, so changing one changes the signal's position on the module.
        /// </summary>
        private const uint POLL_DEVICE_TYPE__DigitalInput__ = 0;
        private const uint POLL_DEVICE_STATUS__DigitalInput__ = 1;
        private const uint POLL_BATTERY_STATUS__DigitalInput__ = 2;
        private const uint BRIDGE_RESPONSE__AnalogSerialInput__ = 0;
        private const uint DEVICE_CLOSED_OPENED__DigitalOutput__ = 0;
        private const uint COVER_ON_OFF__DigitalOutput__ = 1;
        private const uint BATTERY_LEVEL__AnalogSerialOutput__ = 0;
        private const uint BATTERY_IMAGE_LEVEL__AnalogSerialOutput__ = 1;
        private const uint DEVICE_RESPONSE__AnalogSerialOutput__ = 2;
        private const uint DEVICE_TYPE__AnalogSerialOutput__ = 3;
        private const uint DEVICE_STATUS__AnalogSerialOutput__ = 4;
        private const uint DEVICE_BATTERY__AnalogSerialOutput__ = 5;
        /// <summary>
        /// The device ID parameter sits at index 10 in the separate parameter list.
        /// </summary>
        private const uint DEVICEID__Parameter__ = 10;
        private Crestron.Logos.SplusObjects.DigitalInput POLL_DEVICE_TYPE;
        private Crestron.Logos.SplusObjects.DigitalInput POLL_DEVICE_STATUS;
        private Crestron.Logos.SplusObjects.DigitalInput POLL_BATTERY_STATUS;
        /// <summary>
        /// Reply text from the bridge, created with a 128-character capacity. Only
        /// BRIDGE_RESPONSE_OnChange_3 reads it.
        /// </summary>
        private Crestron.Logos.SplusObjects.StringInput BRIDGE_RESPONSE;
        /// <summary>
        /// Set to 0 when the status value reads closed/locked and to 1 for opened or unlocked. It
        /// is not written for $3C or unknown values, so it keeps its last state.
        /// </summary>
        private Crestron.Logos.SplusObjects.DigitalOutput DEVICE_CLOSED_OPENED;
        /// <summary>
        /// Set to 1 for status values $04, $05 and $06 and to 0 for $00, $01 and $02. Other values
        /// leave it unchanged.
        /// </summary>
        private Crestron.Logos.SplusObjects.DigitalOutput COVER_ON_OFF;
        /// <summary>
        /// Battery percentage from 0 to 100. It is not written when the parsed value is above 100.
        /// </summary>
        private Crestron.Logos.SplusObjects.AnalogOutput BATTERY_LEVEL;
        /// <summary>
        /// Battery bucket from 0 to 5. Zero percent gives 0, then there is one step per 20-percent
        /// band: 1–20 gives 1, 21–40 gives 2, and 81–100 gives 5.
        /// </summary>
        private Crestron.Logos.SplusObjects.AnalogOutput BATTERY_IMAGE_LEVEL;
        /// <summary>
        /// Carries the outgoing command text. All three REQUEST methods write to this one output,
        /// so each new request replaces the previous text.
        /// </summary>
        private Crestron.Logos.SplusObjects.StringOutput DEVICE_RESPONSE;
        private Crestron.Logos.SplusObjects.StringOutput DEVICE_TYPE;
        private Crestron.Logos.SplusObjects.StringOutput DEVICE_STATUS;
        private Crestron.Logos.SplusObjects.StringOutput DEVICE_BATTERY;
        /// <summary>
        /// Device point number as text. Every request and the reply matching use it only after
        /// TOTHREEDIGIT pads it.
        /// </summary>
        private Crestron.Logos.SplusObjects.StringParameter DEVICEID;
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Empty nonvolatile storage block. It is still created and assigned to NVRAM in
        /// LogosSplusInitialize.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {

            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            

        }
        
        /// <summary>
        /// Wraps CEvent so its boolean results come back as the integers 1 or 0 instead of true or
        /// false.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        /// <summary>
        /// Wraps CMutex the same way, turning the boolean result of WaitForMutex into 1 or 0.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
         public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
        /// <summary>
        /// Left-pads a one- or two-character value with zeros into a three-character buffer. For
        /// example, 7 becomes 007, 42 becomes 042, and 128 is copied unchanged. Any other length,
        /// including empty, is copied as is, so an empty DEVICEID yields an empty result. Each call
        /// returns a fresh string that callers copy into their own buffers.
        /// </summary>
        CrestronString TOTHREEDIGIT (SplusExecutionContext __context__, CrestronString VALUE) 
            { 
            CrestronString RETURN;
            RETURN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
            ushort LENGTHOFVALUE = 0;
            
            
            __context__.SourceCodeLine = 135;
            LENGTHOFVALUE = (ushort) ( Functions.Length( VALUE ) ) ; 
            __context__.SourceCodeLine = 137;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (LENGTHOFVALUE == 1))  ) ) 
                { 
                __context__.SourceCodeLine = 138;
                // MakeString formats into RETURN, replacing whatever it held.
                MakeString ( RETURN , "00{0}", VALUE) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 139;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (LENGTHOFVALUE == 2))  ) ) 
                    { 
                    __context__.SourceCodeLine = 140;
                    MakeString ( RETURN , "0{0}", VALUE) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 142;
                    // Values of length 0, or of length 3 and above, land here without padding.
                    RETURN  .UpdateValue ( VALUE  ) ; 
                    }
                
                }
            
            __context__.SourceCodeLine = 145;
            return ( RETURN ) ; 
            
            }
            
        /// <summary>
        /// Builds POINTBATTERYGET- followed by the padded ID and writes it to DEVICE_RESPONSE; ID 7
        /// gives POINTBATTERYGET-007. The 32-character MESSAGE buffer has room for the 19
        /// characters this command needs with a three-digit ID. The POINTBATTERYGET branch of
        /// BRIDGE_RESPONSE_OnChange_3 decodes the reply.
        /// </summary>
        private void REQUESTBATTERYSTATUS ( SplusExecutionContext __context__ ) 
            { 
            CrestronString PARAMETER;
            CrestronString MESSAGE;
            PARAMETER  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
            MESSAGE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 153;
            // TOTHREEDIGIT builds a new string, and its value is copied into the three-character
            // PARAMETER.
            PARAMETER  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
            __context__.SourceCodeLine = 155;
            MakeString ( MESSAGE , "POINTBATTERYGET-{0}", PARAMETER ) ; 
            __context__.SourceCodeLine = 157;
            DEVICE_RESPONSE  .UpdateValue ( MESSAGE  ) ; 
            
            }
            
        /// <summary>
        /// Same steps as REQUESTBATTERYSTATUS with the POINTDEVICE- prefix; ID 42 gives
        /// POINTDEVICE-042. The POINTDEVICE branch of BRIDGE_RESPONSE_OnChange_3 decodes the reply.
        /// </summary>
        private void REQUESTDEVICETYPE ( SplusExecutionContext __context__ ) 
            { 
            CrestronString PARAMETER;
            CrestronString MESSAGE;
            PARAMETER  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
            MESSAGE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 168;
            PARAMETER  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
            __context__.SourceCodeLine = 170;
            MakeString ( MESSAGE , "POINTDEVICE-{0}", PARAMETER ) ; 
            __context__.SourceCodeLine = 172;
            DEVICE_RESPONSE  .UpdateValue ( MESSAGE  ) ; 
            
            }
            
        /// <summary>
        /// Same steps with the POINTSTATUS- prefix; ID 5 gives POINTSTATUS-005. The POINTSTATUS
        /// branch of BRIDGE_RESPONSE_OnChange_3 decodes the reply.
        /// </summary>
        private void REQUESTDEVICESTATUS ( SplusExecutionContext __context__ ) 
            { 
            CrestronString PARAMETER;
            CrestronString MESSAGE;
            PARAMETER  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
            MESSAGE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 183;
            PARAMETER  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
            __context__.SourceCodeLine = 185;
            MakeString ( MESSAGE , "POINTSTATUS-{0}", PARAMETER ) ; 
            __context__.SourceCodeLine = 187;
            DEVICE_RESPONSE  .UpdateValue ( MESSAGE  ) ; 
            
            }
            
        /// <summary>
        /// Runs on each push of POLL_BATTERY_STATUS and sends the battery request. It does not
        /// repeat the 1-to-128 check that FunctionMain makes, so it sends whatever the padded ID
        /// is. Exceptions go to ObjectCatchHandler, and the finally block always hands the event
        /// back through ObjectFinallyHandler.
        /// </summary>
        object POLL_BATTERY_STATUS_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 223;
                REQUESTBATTERYSTATUS (  __context__  ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Push handler for POLL_DEVICE_STATUS. It follows the same try, catch and finally pattern and
    /// calls REQUESTDEVICESTATUS.
    /// </summary>
    object POLL_DEVICE_STATUS_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 228;
            REQUESTDEVICESTATUS (  __context__  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler for POLL_DEVICE_TYPE. It follows the same pattern and calls REQUESTDEVICETYPE.
/// </summary>
object POLL_DEVICE_TYPE_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 233;
        REQUESTDEVICETYPE (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Decodes each new bridge reply. A reply that does not contain this instance's padded ID anywhere
/// is ignored, so instances with other IDs leave their outputs alone. Otherwise it tests for
/// POINTSTATUS, POINTBATTERYGET and POINTDEVICE, in that order, on the same working buffer. Each
/// matching branch cuts the text up to the first comma, so later keyword searches see only what
/// remains.
/// </summary>
object BRIDGE_RESPONSE_OnChange_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        CrestronString COMPLETERESPONSE;
        CrestronString NEWPARAMETER;
        CrestronString HEXVALUE;
        // Working copy of the reply, sized for 50 characters. The branches below cut it in place
        // with Remove.
        COMPLETERESPONSE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 50, this );
        NEWPARAMETER  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
        // Holds the value field left after the comma. Status and type values are compared as
        // literal text such as $00; only the battery branch converts the value to a number.
        HEXVALUE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
        
        ushort POINTPOSITION = 0;
        
        ushort DECIMALVALUE = 0;
        
        
        __context__.SourceCodeLine = 254;
        // The ID is padded exactly as in the requests, so ID 7 is searched for as 007, the same
        // form the commands carry.
        NEWPARAMETER  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
        __context__.SourceCodeLine = 256;
        COMPLETERESPONSE  .UpdateValue ( BRIDGE_RESPONSE  ) ; 
        __context__.SourceCodeLine = 258;
        // Find returns the 1-based position of the padded ID, or 0 when it is absent. The match
        // may fall anywhere in the reply, not only in a fixed field.
        POINTPOSITION = (ushort) ( Functions.Find( NEWPARAMETER, COMPLETERESPONSE ) ) ; 
        __context__.SourceCodeLine = 260;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( POINTPOSITION > 0 ) )  ) ) 
            { 
            __context__.SourceCodeLine = 262;
            // Status reply. The value after the comma selects the status text and both digital
            // outputs.
            POINTPOSITION = (ushort) ( Functions.Find( "POINTSTATUS", COMPLETERESPONSE ) ) ; 
            __context__.SourceCodeLine = 264;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( POINTPOSITION > 0 ) )  ) ) 
                { 
                __context__.SourceCodeLine = 265;
                // Remove cuts everything up to and including the first comma out of
                // COMPLETERESPONSE. What remains is the value field after the comma.
                Functions.Remove ( ",", COMPLETERESPONSE ) ; 
                __context__.SourceCodeLine = 267;
                // For a reply ending in ,$01, the text left after the cut is $01.
                HEXVALUE  .UpdateValue ( COMPLETERESPONSE  ) ; 
                __context__.SourceCodeLine = 269;
                // Value table: $00 is closed with cover on; $01 and $02 are opened or unlocked
                // with cover on; $04 to $06 are the same three states with cover off. Each known
                // value sets DEVICE_STATUS, DEVICE_CLOSED_OPENED and COVER_ON_OFF together.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$00"))  ) ) 
                    { 
                    __context__.SourceCodeLine = 270;
                    DEVICE_STATUS  .UpdateValue ( "Sensor Closed/Locked, Cover On"  ) ; 
                    __context__.SourceCodeLine = 272;
                    DEVICE_CLOSED_OPENED . Value = 0 ; 
                    __context__.SourceCodeLine = 273;
                    COVER_ON_OFF . Value = 0 ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 275;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$01"))  ) ) 
                        { 
                        __context__.SourceCodeLine = 276;
                        DEVICE_STATUS  .UpdateValue ( "Sensor Opened, Cover On"  ) ; 
                        __context__.SourceCodeLine = 278;
                        DEVICE_CLOSED_OPENED . Value = 1 ; 
                        __context__.SourceCodeLine = 279;
                        COVER_ON_OFF . Value = 0 ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 282;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$02"))  ) ) 
                            { 
                            __context__.SourceCodeLine = 283;
                            DEVICE_STATUS  .UpdateValue ( "Sensor Unlocked, Cover On"  ) ; 
                            __context__.SourceCodeLine = 285;
                            DEVICE_CLOSED_OPENED . Value = 1 ; 
                            __context__.SourceCodeLine = 286;
                            COVER_ON_OFF . Value = 0 ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 289;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$04"))  ) ) 
                                { 
                                __context__.SourceCodeLine = 290;
                                DEVICE_STATUS  .UpdateValue ( "Sensor Closed/Locked, Cover Off"  ) ; 
                                __context__.SourceCodeLine = 292;
                                DEVICE_CLOSED_OPENED . Value = 0 ; 
                                __context__.SourceCodeLine = 293;
                                COVER_ON_OFF . Value = 1 ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 296;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$05"))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 297;
                                    DEVICE_STATUS  .UpdateValue ( "Sensor Opened, Cover Off"  ) ; 
                                    __context__.SourceCodeLine = 299;
                                    DEVICE_CLOSED_OPENED . Value = 1 ; 
                                    __context__.SourceCodeLine = 300;
                                    COVER_ON_OFF . Value = 1 ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 303;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$06"))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 304;
                                        DEVICE_STATUS  .UpdateValue ( "Sensor Unlocked, Cover Off"  ) ; 
                                        __context__.SourceCodeLine = 306;
                                        DEVICE_CLOSED_OPENED . Value = 1 ; 
                                        __context__.SourceCodeLine = 307;
                                        COVER_ON_OFF . Value = 1 ; 
                                        } 
                                    
                                    else 
                                        { 
                                        __context__.SourceCodeLine = 310;
                                        // $3C and any unmatched value change only the text output,
                                        // so both digital outputs keep their last state.
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$3C"))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 311;
                                            DEVICE_STATUS  .UpdateValue ( "Shade Status"  ) ; 
                                            } 
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 314;
                                            DEVICE_STATUS  .UpdateValue ( "Unknown Status"  ) ; 
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            __context__.SourceCodeLine = 319;
            // The search runs on the buffer as it stands, after any cut made by the status branch
            // above.
            POINTPOSITION = (ushort) ( Functions.Find( "POINTBATTERYGET", COMPLETERESPONSE ) ) ; 
            __context__.SourceCodeLine = 321;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( POINTPOSITION > 0 ) )  ) ) 
                { 
                __context__.SourceCodeLine = 322;
                Functions.Remove ( ",", COMPLETERESPONSE ) ; 
                __context__.SourceCodeLine = 324;
                HEXVALUE  .UpdateValue ( COMPLETERESPONSE  ) ; 
                __context__.SourceCodeLine = 326;
                // Reads the last two characters as hexadecimal. For example, $4B gives 4B, which
                // is 75, and $64 gives 100. The text branch and the analog branch below both use
                // this number.
                DECIMALVALUE = (ushort) ( Functions.HextoI( Functions.Right( HEXVALUE, 2 ) ) ) ; 
                __context__.SourceCodeLine = 328;
                // $00 and $64 get fixed wording. Any other value shows its decimal number, so $4B
                // shows 75 Percent and $FF shows 255 Percent.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$00"))  ) ) 
                    { 
                    __context__.SourceCodeLine = 329;
                    DEVICE_BATTERY  .UpdateValue ( "Low Battery"  ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 330;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$64"))  ) ) 
                        { 
                        __context__.SourceCodeLine = 331;
                        DEVICE_BATTERY  .UpdateValue ( "Battery Good"  ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 335;
                        MakeString ( DEVICE_BATTERY , "{0:d} Percent", DECIMALVALUE) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 339;
                // Values above 100 skip both analog outputs, which then keep their previous
                // values. Within range, 75 sets BATTERY_LEVEL to 75 and BATTERY_IMAGE_LEVEL to 4
                // from the 61–80 band.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DECIMALVALUE < 101 ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 340;
                    BATTERY_LEVEL  .Value = DECIMALVALUE ; 
                    __context__.SourceCodeLine = 342;
                    // Zero gets its own image level, 0, separate from the 1–20 band that gives 1.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DECIMALVALUE == 0))  ) ) 
                        { 
                        __context__.SourceCodeLine = 343;
                        BATTERY_IMAGE_LEVEL  .Value = 0 ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 344;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE > 0 ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE < 21 ) ) )  ) ) 
                            { 
                            __context__.SourceCodeLine = 345;
                            BATTERY_IMAGE_LEVEL  .Value = 1 ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 346;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE > 20 ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE < 41 ) ) )  ) ) 
                                { 
                                __context__.SourceCodeLine = 347;
                                BATTERY_IMAGE_LEVEL  .Value = 2 ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 348;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE > 40 ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE < 61 ) ) )  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 349;
                                    BATTERY_IMAGE_LEVEL  .Value = 3 ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 350;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE > 60 ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( DECIMALVALUE < 81 ) ) )  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 351;
                                        BATTERY_IMAGE_LEVEL  .Value = 4 ; 
                                        } 
                                    
                                    else 
                                        { 
                                        __context__.SourceCodeLine = 352;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DECIMALVALUE > 80 ) )  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 353;
                                            BATTERY_IMAGE_LEVEL  .Value = 5 ; 
                                            } 
                                        
                                        else 
                                            { 
                                            __context__.SourceCodeLine = 355;
                                            BATTERY_IMAGE_LEVEL  .Value = 0 ; 
                                            } 
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    } 
                
                }
            
            __context__.SourceCodeLine = 361;
            // Device-type reply. The value after the comma is matched against four type codes,
            // each mapped to a fixed description.
            POINTPOSITION = (ushort) ( Functions.Find( "POINTDEVICE", COMPLETERESPONSE ) ) ; 
            __context__.SourceCodeLine = 363;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( POINTPOSITION > 0 ) )  ) ) 
                { 
                __context__.SourceCodeLine = 364;
                Functions.Remove ( ",", COMPLETERESPONSE ) ; 
                __context__.SourceCodeLine = 366;
                HEXVALUE  .UpdateValue ( COMPLETERESPONSE  ) ; 
                __context__.SourceCodeLine = 368;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$01"))  ) ) 
                    { 
                    __context__.SourceCodeLine = 369;
                    DEVICE_TYPE  .UpdateValue ( "Window and Door / Entry Door (Open/Close)"  ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 371;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$03"))  ) ) 
                        { 
                        __context__.SourceCodeLine = 372;
                        DEVICE_TYPE  .UpdateValue ( "Garage Door"  ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 373;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$0D"))  ) ) 
                            { 
                            __context__.SourceCodeLine = 374;
                            DEVICE_TYPE  .UpdateValue ( "Entry Door Lock"  ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 375;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (HEXVALUE == "$13"))  ) ) 
                                { 
                                __context__.SourceCodeLine = 376;
                                DEVICE_TYPE  .UpdateValue ( "Shade / Blind"  ) ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 378;
                                // An unmatched code is printed to the console with its raw value,
                                // and then the text output is set to Unknown Type.
                                Print( "Device Type Unknown, Value: {0}\r\n", HEXVALUE) ; 
                                __context__.SourceCodeLine = 379;
                                DEVICE_TYPE  .UpdateValue ( "Unknown Type"  ) ; 
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    

/// <summary>
/// Runs once after start-up. It waits for initialization, then checks that DEVICEID converts to a
/// number from 1 through 128. If it does, the type, status and battery requests are sent back to
/// back; text that converts to 0 fails the check and only prints a message.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 432;
        // Blocks until setup is complete, so DEVICEID can be read in the check below.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 439;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.Atoi( DEVICEID ) > 0 ) && Functions.TestForTrue ( Functions.Atoi( DEVICEID ) < 129 ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 440;
            // The three requests go out in this order on the same DEVICE_RESPONSE output, each
            // replacing the text of the one before.
            REQUESTDEVICETYPE (  __context__  ) ; 
            __context__.SourceCodeLine = 441;
            REQUESTDEVICESTATUS (  __context__  ) ; 
            __context__.SourceCodeLine = 442;
            REQUESTBATTERYSTATUS (  __context__  ) ; 
            __context__.SourceCodeLine = 444;
            Print( "Device ID is: {0}", DEVICEID) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 447;
            Print( "Device ID Invalid (1 - 128) or Not Entered, Value: {0}", DEVICEID) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    

/// <summary>
/// Creates each signal with its index constant and registers it in the list for its kind, then
/// attaches the four handlers. Handlers are attached only after every signal they read or write
/// exists. The empty NVRAM block is created first and assigned to NVRAM at the end.
/// </summary>
public override void LogosSplusInitialize()
{
    // SocketInfo is used here to supply the host-name resolver for the initial parameters.
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    
    POLL_DEVICE_TYPE = new Crestron.Logos.SplusObjects.DigitalInput( POLL_DEVICE_TYPE__DigitalInput__, this );
    m_DigitalInputList.Add( POLL_DEVICE_TYPE__DigitalInput__, POLL_DEVICE_TYPE );
    
    POLL_DEVICE_STATUS = new Crestron.Logos.SplusObjects.DigitalInput( POLL_DEVICE_STATUS__DigitalInput__, this );
    m_DigitalInputList.Add( POLL_DEVICE_STATUS__DigitalInput__, POLL_DEVICE_STATUS );
    
    POLL_BATTERY_STATUS = new Crestron.Logos.SplusObjects.DigitalInput( POLL_BATTERY_STATUS__DigitalInput__, this );
    m_DigitalInputList.Add( POLL_BATTERY_STATUS__DigitalInput__, POLL_BATTERY_STATUS );
    
    DEVICE_CLOSED_OPENED = new Crestron.Logos.SplusObjects.DigitalOutput( DEVICE_CLOSED_OPENED__DigitalOutput__, this );
    m_DigitalOutputList.Add( DEVICE_CLOSED_OPENED__DigitalOutput__, DEVICE_CLOSED_OPENED );
    
    COVER_ON_OFF = new Crestron.Logos.SplusObjects.DigitalOutput( COVER_ON_OFF__DigitalOutput__, this );
    m_DigitalOutputList.Add( COVER_ON_OFF__DigitalOutput__, COVER_ON_OFF );
    
    BATTERY_LEVEL = new Crestron.Logos.SplusObjects.AnalogOutput( BATTERY_LEVEL__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( BATTERY_LEVEL__AnalogSerialOutput__, BATTERY_LEVEL );
    
    BATTERY_IMAGE_LEVEL = new Crestron.Logos.SplusObjects.AnalogOutput( BATTERY_IMAGE_LEVEL__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( BATTERY_IMAGE_LEVEL__AnalogSerialOutput__, BATTERY_IMAGE_LEVEL );
    
    // The reply input is created with a 128-character capacity, while the change handler works on
    // a 50-character copy.
    BRIDGE_RESPONSE = new Crestron.Logos.SplusObjects.StringInput( BRIDGE_RESPONSE__AnalogSerialInput__, 128, this );
    m_StringInputList.Add( BRIDGE_RESPONSE__AnalogSerialInput__, BRIDGE_RESPONSE );
    
    DEVICE_RESPONSE = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_RESPONSE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( DEVICE_RESPONSE__AnalogSerialOutput__, DEVICE_RESPONSE );
    
    DEVICE_TYPE = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_TYPE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( DEVICE_TYPE__AnalogSerialOutput__, DEVICE_TYPE );
    
    DEVICE_STATUS = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_STATUS__AnalogSerialOutput__, this );
    m_StringOutputList.Add( DEVICE_STATUS__AnalogSerialOutput__, DEVICE_STATUS );
    
    DEVICE_BATTERY = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_BATTERY__AnalogSerialOutput__, this );
    m_StringOutputList.Add( DEVICE_BATTERY__AnalogSerialOutput__, DEVICE_BATTERY );
    
    DEVICEID = new StringParameter( DEVICEID__Parameter__, this );
    m_ParameterList.Add( DEVICEID__Parameter__, DEVICEID );
    
    
    // The three poll inputs run their handlers on a digital push. BRIDGE_RESPONSE uses
    // OnSerialChange, so every new reply runs the decoder.
    POLL_BATTERY_STATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_BATTERY_STATUS_OnPush_0, false ) );
    POLL_DEVICE_STATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_DEVICE_STATUS_OnPush_1, false ) );
    POLL_DEVICE_TYPE.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_DEVICE_TYPE_OnPush_2, false ) );
    BRIDGE_RESPONSE.OnSerialChange.Add( new InputChangeHandlerWrapper( BRIDGE_RESPONSE_OnChange_3, false ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding to SplusObject. All signal setup
/// happens later in LogosSplusInitialize.
/// </summary>
public UserModuleClass_OBVIBEX ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

}
}
