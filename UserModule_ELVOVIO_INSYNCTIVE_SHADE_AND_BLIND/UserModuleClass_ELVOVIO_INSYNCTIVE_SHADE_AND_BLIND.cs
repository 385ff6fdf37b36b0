/*
 * Drives one shade or blind through a text-based bridge protocol inside a Crestron S+ module. Push
 * inputs become request strings, and replies from the bridge become level, battery and device-type
 * outputs. Each outgoing message is built from the DEVICEID parameter, padded to three digits by
 * TOTHREEDIGIT, and written to the DEVICE_RESPONSE serial output. Motion commands go through
 * SENDCOMMAND as POINTSET messages, while the poll methods send POINTSTATUS, POINTBATTERYGET and
 * POINTDEVICE requests whose replies arrive on BRIDGE_RESPONSE. G_SHADELEVEL holds the last level
 * parsed from a reply, and TOGGLE reads it to pick a direction. LogosSplusInitialize must create
 * and wire every signal before FunctionMain sends the three startup polls.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_ELVOVIO_INSYNCTIVE_SHADE_AND_BLIND
{
    /// <summary>
    /// One instance serves one device ID. Every handler reads DEVICEID again at call time, so the
    /// only device state kept between events is G_SHADELEVEL.
    /// </summary>
    public class UserModuleClass_ELVOVIO_INSYNCTIVE_SHADE_AND_BLIND : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        // Crestron Logos Device Response Polling Digital Inputs
        const uint POLL_DEVICE_TYPE__DigitalInput__ = 0;
        /// <summary>
        /// Digital input indices run from 0 to 12 in declaration order. Each index is the key under
        /// which LogosSplusInitialize registers the matching input in m_DigitalInputList, so an
        /// index and its DigitalInput field must stay paired.
        /// </summary>
        const uint POLL_DEVICE_STATUS__DigitalInput__ = 1;
        const uint POLL_BATTERY_STATUS__DigitalInput__ = 2;
        // Crestron Logos Move Device Commands Digital Inputs
        const uint MOVE_TO_SOFT_LOWER__DigitalInput__ = 3;
        const uint MOVE_TO_SOFT_UPPER__DigitalInput__ = 4;
        const uint MOVE_TO_FAVORITED_POSITION__DigitalInput__ = 5;
        const uint STOP__DigitalInput__ = 6;
        const uint UP__DigitalInput__ = 7;
        const uint DOWN__DigitalInput__ = 8;
        const uint TOGGLE__DigitalInput__ = 9;
        const uint SET_LEVEL_FINAL__DigitalInput__ = 10;
        const uint TILT_UP__DigitalInput__ = 11;
        const uint TILT_DOWN__DigitalInput__ = 12;
        
        // Crestron Logos Analog and Serial Inputs and Outputs
        const uint SHADE_LEVEL_INPUT__AnalogSerialInput__ = 0;
        /// <summary>
        /// Inputs and outputs are numbered separately. The analog level input and the bridge string
        /// input take input indices 0 and 1, and the three analog outputs and five string outputs
        /// share output indices 0 to 7.
        /// </summary>
        const uint BRIDGE_RESPONSE__AnalogSerialInput__ = 1;
        const uint SHADE_LEVEL_OUTPUT__AnalogSerialOutput__ = 0;
        const uint BATTERY_LEVEL__AnalogSerialOutput__ = 1;
        const uint BATTERY_IMAGE_LEVEL__AnalogSerialOutput__ = 2;
        const uint DEVICE_RESPONSE__AnalogSerialOutput__ = 3;
        const uint DEVICE_TYPE__AnalogSerialOutput__ = 4;
        const uint DEVICE_STATUS__AnalogSerialOutput__ = 5;
        const uint DEVICE_BATTERY__AnalogSerialOutput__ = 6;
        const uint SET_LEVEL__AnalogSerialOutput__ = 7;
        
        /// <summary>
        /// DEVICEID is held as text, not as a number. FunctionMain accepts it only when Atoi gives
        /// 1 to 128, and TOTHREEDIGIT pads it for every outgoing message and for reply matching.
        /// </summary>
        const uint DEVICEID__Parameter__ = 10;
        
        Crestron.Logos.SplusObjects.DigitalInput POLL_DEVICE_TYPE;
        Crestron.Logos.SplusObjects.DigitalInput POLL_DEVICE_STATUS;
        Crestron.Logos.SplusObjects.DigitalInput POLL_BATTERY_STATUS;
        Crestron.Logos.SplusObjects.DigitalInput MOVE_TO_SOFT_LOWER;
        Crestron.Logos.SplusObjects.DigitalInput MOVE_TO_SOFT_UPPER;
        Crestron.Logos.SplusObjects.DigitalInput MOVE_TO_FAVORITED_POSITION;
        Crestron.Logos.SplusObjects.DigitalInput STOP;
        Crestron.Logos.SplusObjects.DigitalInput UP;
        Crestron.Logos.SplusObjects.DigitalInput DOWN;
        Crestron.Logos.SplusObjects.DigitalInput TOGGLE;
        Crestron.Logos.SplusObjects.DigitalInput SET_LEVEL_FINAL;
        Crestron.Logos.SplusObjects.DigitalInput TILT_UP;
        Crestron.Logos.SplusObjects.DigitalInput TILT_DOWN;
        Crestron.Logos.SplusObjects.AnalogInput SHADE_LEVEL_INPUT;
        Crestron.Logos.SplusObjects.StringInput BRIDGE_RESPONSE;
        Crestron.Logos.SplusObjects.AnalogOutput SHADE_LEVEL_OUTPUT;
        Crestron.Logos.SplusObjects.AnalogOutput BATTERY_LEVEL;
        Crestron.Logos.SplusObjects.AnalogOutput BATTERY_IMAGE_LEVEL;
        Crestron.Logos.SplusObjects.StringOutput DEVICE_RESPONSE;
        Crestron.Logos.SplusObjects.StringOutput DEVICE_TYPE;
        Crestron.Logos.SplusObjects.StringOutput DEVICE_STATUS;
        Crestron.Logos.SplusObjects.StringOutput DEVICE_BATTERY;
        Crestron.Logos.SplusObjects.StringOutput SET_LEVEL;
        StringParameter DEVICEID;
        /// <summary>
        /// Holds the last shade level decoded from a POINTSTATUS reply and stays 0 until one
        /// arrives. TOGGLE compares it with 49 to choose between the UP and DOWN codes.
        /// </summary>
        ushort G_SHADELEVEL = 0;
        SplusNVRAM _SplusNVRAM;
        
        
        /// <summary>
        /// A push on POLL_DEVICE_TYPE sends a POINTDEVICE request. The answer is decoded later by
        /// BRIDGE_RESPONSE_OnChange_13 into DEVICE_TYPE text, not here.
        /// </summary>
        object POLL_DEVICE_TYPE_OnPush_2(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                // SplusThreadStartCode opens the execution context for this event. The catch and
                // finally blocks pass any exception and the end-of-event cleanup to the base
                // class, so a failure inside the call below does not escape the handler.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 247;
                REQUESTDEVICETYPE (  __context__ ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on POLL_DEVICE_STATUS asks the bridge for the current level. The POINTSTATUS
        /// reply later updates G_SHADELEVEL and SHADE_LEVEL_OUTPUT.
        /// </summary>
        object POLL_DEVICE_STATUS_OnPush_1(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 242;
                REQUESTDEVICESTATUS (  __context__ ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on POLL_BATTERY_STATUS sends a POINTBATTERYGET request. The reply drives
        /// DEVICE_BATTERY, BATTERY_LEVEL and BATTERY_IMAGE_LEVEL.
        /// </summary>
        object POLL_BATTERY_STATUS_OnPush_0(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 237;
                REQUESTBATTERYSTATUS (  __context__ ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on MOVE_TO_SOFT_LOWER sends one fixed command code. SENDCOMMAND adds the device
        /// prefix, so the bridge receives POINTSET-&lt;padded id&gt;,$65.
        /// </summary>
        object MOVE_TO_SOFT_LOWER_OnPush_3(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 252;
                // The code string is passed unchanged. SENDCOMMAND only prepends the target, so a
                // new code needs only a change here.
                SENDCOMMAND (  __context__ , "$65") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on MOVE_TO_SOFT_UPPER sends its fixed command code through SENDCOMMAND in the
        /// same POINTSET form as the other motion commands.
        /// </summary>
        object MOVE_TO_SOFT_UPPER_OnPush_4(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 257;
                SENDCOMMAND (  __context__ , "$66") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on MOVE_TO_FAVORITED_POSITION sends its fixed code through SENDCOMMAND. No level
        /// is stored locally, because the position comes from the device.
        /// </summary>
        object MOVE_TO_FAVORITED_POSITION_OnPush_5(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 262;
                SENDCOMMAND (  __context__ , "$67") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on STOP sends its fixed code through SENDCOMMAND. It does not poll afterwards, so
        /// SHADE_LEVEL_OUTPUT changes only when a later POINTSTATUS reply arrives.
        /// </summary>
        object STOP_OnPush_6(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 267;
                SENDCOMMAND (  __context__ , "$6A") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on UP sends code $00. TOGGLE sends this same code when the stored level is above
        /// 49.
        /// </summary>
        object UP_OnPush_7(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 272;
                SENDCOMMAND (  __context__ , "$00") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on DOWN sends code $64. TOGGLE sends this same code when the stored level is 49
        /// or lower.
        /// </summary>
        object DOWN_OnPush_8(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 277;
                SENDCOMMAND (  __context__ , "$64") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// TOGGLE first requests a fresh status, then waits, then picks a direction from
        /// G_SHADELEVEL. The reply is handled by BRIDGE_RESPONSE_OnChange_13 on its own event, so
        /// the level used is whatever that handler has stored by the time the delay ends.
        /// </summary>
        object TOGGLE_OnPush_9(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 282;
                REQUESTDEVICESTATUS (  __context__ ) ; 
                __context__.SourceCodeLine = 283;
                // Delay counts in hundredths of a second, so this pauses about one second. The
                // pause gives the POINTSTATUS reply time to reach the bridge handler and update
                // G_SHADELEVEL before it is read below.
                Functions.Delay (  100 ) ; 
                __context__.SourceCodeLine = 285;
                // The threshold splits the range at 50. For example, a stored level of 75 sends
                // $00 (the UP code), and a level of 20, or the initial 0, sends $64 (the DOWN
                // code).
                if ( Functions.TestForTrue ( Functions.BoolToInt ( G_SHADELEVEL > 49 ) ) )  { 
                    __context__.SourceCodeLine = 286;
                    SENDCOMMAND (  __context__ , "$00") ; 
                    }
                
                else { 
                    __context__.SourceCodeLine = 288;
                    SENDCOMMAND (  __context__ , "$64") ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on TILT_UP sends its fixed tilt code through SENDCOMMAND in the usual POINTSET
        /// form.
        /// </summary>
        object TILT_UP_OnPush_10(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 294;
                SENDCOMMAND (  __context__ , "$68") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// A push on TILT_DOWN sends its fixed tilt code through SENDCOMMAND in the usual POINTSET
        /// form.
        /// </summary>
        object TILT_DOWN_OnPush_11(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 299;
                SENDCOMMAND (  __context__ , "$69") ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// Runs on release, not on push. While the signal is held, SHADE_LEVEL_INPUT can change and
        /// only update SET_LEVEL. The level is converted to a two-digit hex command only at
        /// release.
        /// </summary>
        object SET_LEVEL_FINAL_OnRelease_12(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            
            // Three characters fit the finished command: a "$" followed by exactly two hex digits.
            CrestronString POINTCOMMAND;
            POINTCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            
            CrestronString HEXLEVEL;
            HEXLEVEL  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
            
            CrestronString HEXLEVELTHREE;
            HEXLEVELTHREE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
            
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 308;
                // ItoHex gives the level in hex without padding. For example, 50 becomes "32" and
                // 5 becomes "5", so one-digit results need the zero added below.
                HEXLEVEL  .UpdateValue ( Functions.ItoHex (  SHADE_LEVEL_INPUT  .UshortValue  )  ) ; 
                __context__.SourceCodeLine = 310;
                // A two-digit value is used as is. Any other length gets a leading zero, so 5 ends
                // up as "05" and the command as "$05", while 50 gives "$32".
                if ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.Length( HEXLEVEL ) == 2 ) ) )  { 
                    __context__.SourceCodeLine = 311;
                    HEXLEVELTHREE  .UpdateValue ( HEXLEVEL  ) ; 
                    }
                
                else { 
                    __context__.SourceCodeLine = 313;
                    MakeString ( HEXLEVELTHREE , "0{0}", HEXLEVEL) ; 
                    } 
                
                __context__.SourceCodeLine = 316;
                // The "$" prefix gives the same form as the fixed codes used by the push handlers,
                // so SENDCOMMAND treats a chosen level exactly like UP or STOP.
                MakeString ( POINTCOMMAND , "${0}", HEXLEVELTHREE) ; 
                __context__.SourceCodeLine = 318;
                SENDCOMMAND (  __context__ , POINTCOMMAND  ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
        /// <summary>
        /// Parses one message from the bridge. A message is used only if it contains this module's
        /// padded ID. It is then checked in turn for the POINTSTATUS, POINTBATTERYGET and
        /// POINTDEVICE keywords, and each match writes its own outputs.
        /// </summary>
        object BRIDGE_RESPONSE_OnChange_13(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            
            CrestronString BRIDGERESPONSE;
            BRIDGERESPONSE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            
            CrestronString TARGETDEVICE;
            TARGETDEVICE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            
            CrestronString RESPONSEHEX;
            RESPONSEHEX  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            
            ushort RESPONSEPOSITION = 0;
            ushort RESPONSEINTEGER = 0;
            ushort RESPONSEHEXINTEGER = 0;
            
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                __context__.SourceCodeLine = 340;
                // The reply is matched against the same three-digit form that the requests use.
                // With DEVICEID "7", the handler searches for "007".
                TARGETDEVICE  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
                
                __context__.SourceCodeLine = 342;
                BRIDGERESPONSE  .UpdateValue ( BRIDGE_RESPONSE  ) ; 
                
                __context__.SourceCodeLine = 344;
                // Find returns the 1-based position of the text, or 0 when it is absent. The tests
                // below therefore use "> 0" to mean "found".
                RESPONSEPOSITION = (ushort) ( Functions.Find( TARGETDEVICE , BRIDGERESPONSE ) ) ; 
                
                __context__.SourceCodeLine = 346;
                // This is a plain substring search anywhere in the message. A reply for another
                // device is ignored only when its text does not contain this ID's three digits.
                if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEPOSITION > 0) ) )  { 
                    __context__.SourceCodeLine = 348;
                    // Each keyword check reuses RESPONSEPOSITION. Only whether the value is
                    // greater than zero matters; the position itself is not used.
                    RESPONSEPOSITION = (ushort) ( Functions.Find( "POINTSTATUS" , BRIDGERESPONSE ) ) ; 
                    __context__.SourceCodeLine = 350;
                    if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEPOSITION > 0) ) )  { 
                        __context__.SourceCodeLine = 351;
                        // Remove strips the text up to and including the first "$" from
                        // BRIDGERESPONSE, which then starts at the hex digits.
                        Functions.Remove ( "$" , BRIDGERESPONSE ) ; 
                        __context__.SourceCodeLine = 353;
                        // For example, with "POINTSTATUS-007,$32" the text after the removal is
                        // "32". That becomes RESPONSEHEX, and HextoI turns it into 50.
                        RESPONSEHEX  .UpdateValue ( BRIDGERESPONSE  ) ; 
                        __context__.SourceCodeLine = 355;
                        RESPONSEINTEGER = (ushort) ( Functions.HextoI( RESPONSEHEX ) ) ; 
                        __context__.SourceCodeLine = 357;
                        // The decoded level is stored for TOGGLE and also sent to
                        // SHADE_LEVEL_OUTPUT, so the stored value and the output always match
                        // after a status reply.
                        G_SHADELEVEL = RESPONSEINTEGER ; 
                        __context__.SourceCodeLine = 359;
                        SHADE_LEVEL_OUTPUT  .Value = RESPONSEINTEGER ; 
                        }
                    
                    __context__.SourceCodeLine = 362;
                    // The search runs on BRIDGERESPONSE as it is now. If the status branch above
                    // ran, that text has already been cut after its first "$", so later keyword
                    // checks see only the rest.
                    RESPONSEPOSITION = (ushort) ( Functions.Find( "POINTBATTERYGET" , BRIDGERESPONSE ) ) ; 
                    __context__.SourceCodeLine = 364;
                    if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEPOSITION > 0) ) )  { 
                        __context__.SourceCodeLine = 365;
                        // Remove deletes everything up to and including the first comma. For
                        // example, "POINTBATTERYGET-007,$64" leaves "$64".
                        Functions.Remove ( "," , BRIDGERESPONSE ) ; 
                        __context__.SourceCodeLine = 367;
                        RESPONSEHEX  .UpdateValue ( BRIDGERESPONSE  ) ; 
                        __context__.SourceCodeLine = 369;
                        // Only the last two characters are decoded, so "$64" gives 100 and "$32"
                        // gives 50. The "$" in the first position is not part of the number.
                        RESPONSEHEXINTEGER = (ushort) ( Functions.HextoI( Functions.Right( RESPONSEHEX , 2 ) ) ) ; 
                        __context__.SourceCodeLine = 371;
                        // Two codes have fixed wording: "$00" gives "Low Battery" and "$64" gives
                        // "Battery Good". Any other value is shown as a number, for example "$32"
                        // gives "50 Percent".
                        if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEX == "$00") ) )  { 
                            __context__.SourceCodeLine = 372;
                            DEVICE_BATTERY  .UpdateValue ( "Low Battery"  ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 374;
                            if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEX == "$64") ) )  { 
                                __context__.SourceCodeLine = 375;
                                DEVICE_BATTERY  .UpdateValue ( "Battery Good"  ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 379;
                                MakeString ( DEVICE_BATTERY , "{0:d} Percent", RESPONSEHEXINTEGER) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 383;
                        // BATTERY_LEVEL and BATTERY_IMAGE_LEVEL change only for values 0 to 100. A
                        // larger decoded value still sets the DEVICE_BATTERY text above but leaves
                        // both analog outputs unchanged.
                        if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER < 101) ) )  { 
                            __context__.SourceCodeLine = 384;
                            BATTERY_LEVEL  .Value = RESPONSEHEXINTEGER ; 
                            __context__.SourceCodeLine = 386;
                            // The percentage maps to a six-step image index: 0 gives 0, 1–20 gives
                            // 1, 21–40 gives 2, 41–60 gives 3, 61–80 gives 4, and 81–100 gives 5.
                            // For example, 55 shows image 3.
                            if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER == 0) ) )  { 
                                __context__.SourceCodeLine = 387;
                                BATTERY_IMAGE_LEVEL  .Value = 0 ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 388;
                                if ( Functions.TestForTrue ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER > 0) ) && Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER < 21) ) )) )  { 
                                    __context__.SourceCodeLine = 389;
                                    BATTERY_IMAGE_LEVEL  .Value = 1 ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 390;
                                    if ( Functions.TestForTrue ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER > 20) ) && Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER < 41) ) )) )  { 
                                        __context__.SourceCodeLine = 391;
                                        BATTERY_IMAGE_LEVEL  .Value = 2 ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 392;
                                        if ( Functions.TestForTrue ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER > 40) ) && Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER < 61) ) )) )  { 
                                            __context__.SourceCodeLine = 393;
                                            BATTERY_IMAGE_LEVEL  .Value = 3 ; 
                                            }
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 394;
                                            if ( Functions.TestForTrue ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER > 60) ) && Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER < 81) ) )) )  { 
                                                __context__.SourceCodeLine = 395;
                                                BATTERY_IMAGE_LEVEL  .Value = 4 ; 
                                                }
                                            
                                            else 
                                                {
                                                __context__.SourceCodeLine = 396;
                                                if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEXINTEGER > 80) ) )  { 
                                                    __context__.SourceCodeLine = 397;
                                                    BATTERY_IMAGE_LEVEL  .Value = 5 ; 
                                                    }
                                                
                                                else 
                                                    {
                                                    __context__.SourceCodeLine = 399;
                                                    BATTERY_IMAGE_LEVEL  .Value = 0 ; 
                                                    }
                                                
                                                }
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 405;
                    // The POINTDEVICE check also searches the text as left by the earlier
                    // branches, so a message that matched an earlier keyword is searched after
                    // that branch's removal.
                    RESPONSEPOSITION = (ushort) ( Functions.Find( "POINTDEVICE" , BRIDGERESPONSE ) ) ; 
                    __context__.SourceCodeLine = 407;
                    if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEPOSITION > 0) ) )  { 
                        __context__.SourceCodeLine = 408;
                        // Removing up to the first comma leaves the type code, for example "$13".
                        // The code is compared as text, not converted to a number.
                        Functions.Remove ( "," , BRIDGERESPONSE ) ; 
                        __context__.SourceCodeLine = 410;
                        RESPONSEHEX  .UpdateValue ( BRIDGERESPONSE  ) ; 
                        __context__.SourceCodeLine = 412;
                        // Four known codes map to label text. Any other code, including an empty
                        // remainder, sets DEVICE_TYPE to "Unknown Type".
                        if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEX == "$01") ) )  { 
                            __context__.SourceCodeLine = 413;
                            DEVICE_TYPE  .UpdateValue ( "Window and Door / Entry Door (Open/Close) Sensor"  ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 415;
                            if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEX == "$03") ) )  { 
                                __context__.SourceCodeLine = 416;
                                DEVICE_TYPE  .UpdateValue ( "Garage Door Sensor"  ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 418;
                                if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEX == "$0D") ) )  { 
                                    __context__.SourceCodeLine = 419;
                                    DEVICE_TYPE  .UpdateValue ( "Entry Door Lock Sensor"  ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 421;
                                    if ( Functions.TestForTrue ( Functions.BoolToInt (RESPONSEHEX == "$13") ) )  { 
                                        __context__.SourceCodeLine = 422;
                                        DEVICE_TYPE  .UpdateValue ( "Shade/Blind"  ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 425;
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
        /// Each change of the analog level echoes the value as decimal text on SET_LEVEL, for
        /// example 75 becomes "75". Nothing is sent to the device until SET_LEVEL_FINAL is
        /// released.
        /// </summary>
        object SHADE_LEVEL_INPUT_OnChange_14(Object __EventInfo__)
        { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 435;
                SET_LEVEL  .UpdateValue ( Functions.ItoA (  SHADE_LEVEL_INPUT  .UshortValue  )  ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// Builds and sends a battery request. With DEVICEID "12", the text written to DEVICE_RESPONSE
    /// is "POINTBATTERYGET-012".
    /// </summary>
    private void REQUESTBATTERYSTATUS (  SplusExecutionContext __context__ )
        { 
        CrestronString TARGET;
        TARGET  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        
        CrestronString COMMAND;
        COMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
        
        
        __context__.SourceCodeLine = 153;
        TARGET  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
        
        __context__.SourceCodeLine = 155;
        MakeString ( COMMAND , "POINTBATTERYGET-{0}", TARGET) ; 
        
        __context__.SourceCodeLine = 157;
        // DEVICE_RESPONSE carries outgoing requests. Each call overwrites the previous value, so
        // requests sent back to back leave as separate updates of that output.
        DEVICE_RESPONSE  .UpdateValue ( COMMAND  ) ; 
        
        }
        
    /// <summary>
    /// Wraps a command code with the device target. For example, DEVICEID "7" and COMMAND "$32"
    /// give "POINTSET-007,$32". All motion, tilt, toggle and level commands go through this one
    /// method.
    /// </summary>
    private void SENDCOMMAND (  SplusExecutionContext __context__, CrestronString COMMAND )
        { 
        CrestronString TARGET;
        TARGET  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        
        CrestronString POINTCOMMAND;
        POINTCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
        
        
        __context__.SourceCodeLine = 196;
        TARGET  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
        
        __context__.SourceCodeLine = 198;
        MakeString ( POINTCOMMAND , "POINTSET-{0},{1}", TARGET , COMMAND ) ; 
        
        __context__.SourceCodeLine = 200;
        DEVICE_RESPONSE  .UpdateValue ( POINTCOMMAND  ) ; 
        
        }
        
    /// <summary>
    /// Left-pads an ID to three characters with zeros. "7" becomes "007" and "42" becomes "042". A
    /// value of any other length, including an empty one, is copied into the result unchanged, so
    /// "128" stays "128".
    /// </summary>
    private CrestronString TOTHREEDIGIT (  SplusExecutionContext __context__, CrestronString VALUE )
        {
        CrestronString TOTHREEDIGIT__RetVal;
        
        	TOTHREEDIGIT__RetVal = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        
        
        
        
        ushort THELENGTH = 0;
        
        
        
        __context__.SourceCodeLine = 135;
        // The length alone chooses the branch. No check is made that the characters are digits.
        THELENGTH = (ushort) ( Functions.Length( VALUE ) ) ; 
        
        __context__.SourceCodeLine = 137;
        if ( Functions.TestForTrue ( Functions.BoolToInt (THELENGTH == 1) ) )  { 
            __context__.SourceCodeLine = 138;
            MakeString ( TOTHREEDIGIT__RetVal , "00{0}", VALUE ) ; 
            }
        
        else 
            {
            __context__.SourceCodeLine = 139;
            if ( Functions.TestForTrue ( Functions.BoolToInt (THELENGTH == 2) ) )  { 
                __context__.SourceCodeLine = 140;
                MakeString ( TOTHREEDIGIT__RetVal , "0{0}", VALUE ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 142;
                TOTHREEDIGIT__RetVal  .UpdateValue ( VALUE  ) ; 
                }
            
            }
        
        __context__.SourceCodeLine = 145;
        return TOTHREEDIGIT__RetVal;
        
        }
        
    /// <summary>
    /// Builds and sends a device-type request. With DEVICEID "7", DEVICE_RESPONSE becomes
    /// "POINTDEVICE-007".
    /// </summary>
    private void REQUESTDEVICETYPE (  SplusExecutionContext __context__ )
        { 
        CrestronString TARGET;
        TARGET  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        
        CrestronString COMMAND;
        COMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
        
        
        __context__.SourceCodeLine = 167;
        TARGET  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
        
        __context__.SourceCodeLine = 169;
        MakeString ( COMMAND , "POINTDEVICE-{0}", TARGET) ; 
        
        __context__.SourceCodeLine = 171;
        DEVICE_RESPONSE  .UpdateValue ( COMMAND  ) ; 
        
        }
        
    /// <summary>
    /// Builds and sends a status request. With DEVICEID "7", DEVICE_RESPONSE becomes
    /// "POINTSTATUS-007". TOGGLE also calls this before reading G_SHADELEVEL.
    /// </summary>
    private void REQUESTDEVICESTATUS (  SplusExecutionContext __context__ )
        { 
        CrestronString TARGET;
        TARGET  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        
        CrestronString COMMAND;
        COMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
        
        
        __context__.SourceCodeLine = 182;
        TARGET  .UpdateValue ( TOTHREEDIGIT (  __context__ , DEVICEID)  ) ; 
        
        __context__.SourceCodeLine = 184;
        MakeString ( COMMAND , "POINTSTATUS-{0}", TARGET) ; 
        
        __context__.SourceCodeLine = 186;
        DEVICE_RESPONSE  .UpdateValue ( COMMAND  ) ; 
        
        }
        

    /// <summary>
    /// Runs once at startup. When DEVICEID is valid it sends the type, status and battery polls in
    /// that order, so the outputs fill in as the replies arrive.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 485;
            // Blocks until the module's inputs and parameters are ready, so that DEVICEID holds
            // its configured value when it is read below.
            WaitForInitializationComplete ( ) ; 
            
            __context__.SourceCodeLine = 492;
            // Atoi turns the ID text into a number, so "7" passes and "0" or "200" fail. The range
            // check gates only these startup polls; the push handlers build their messages from
            // DEVICEID without it.
            if ( Functions.TestForTrue ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( Functions.Atoi( DEVICEID ) > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( Functions.Atoi( DEVICEID ) < 129 ) )) )) 
                { 
                __context__.SourceCodeLine = 493;
                // The three requests are written one after another to the same output. Each reply
                // is later matched by its keyword, not by the order in which it arrives.
                REQUESTDEVICETYPE (  __context__ ) ; 
                __context__.SourceCodeLine = 494;
                REQUESTDEVICESTATUS (  __context__ ) ; 
                __context__.SourceCodeLine = 495;
                REQUESTBATTERYSTATUS (  __context__ ) ; 
                
                __context__.SourceCodeLine = 497;
                Print( "Device ID is: {0}", DEVICEID ); 
                }
            
            else 
                { 
                __context__.SourceCodeLine = 500;
                // An empty or out-of-range ID sends no requests at all and only prints the value
                // for diagnosis.
                Print( "Device ID Invalid (1 - 128) or Not Entered, Value: {0}", DEVICEID ); 
                }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( ); }
        return __obj__;
        }
        

    /// <summary>
    /// Returns 1 for a null reference and 0 for anything else. This is the int form that S+ code
    /// uses for true and false.
    /// </summary>
    public int IsNull (  object obj ) 
        { 
        
        if ( obj != null ) 
            {
            
            return 0;
            }
        
        return 1;
        
        }
        

    /// <summary>
    /// Creates every signal object, registers each one under its index constant, and then attaches
    /// the event handlers. Handlers can be attached only after the signals they belong to exist.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Each input is constructed with its index and added to m_DigitalInputList under that same
        // index, which is how the base class finds it.
        POLL_DEVICE_TYPE = new Crestron.Logos.SplusObjects.DigitalInput( POLL_DEVICE_TYPE__DigitalInput__, this );
        m_DigitalInputList.Add( POLL_DEVICE_TYPE__DigitalInput__, POLL_DEVICE_TYPE );
        
        POLL_DEVICE_STATUS = new Crestron.Logos.SplusObjects.DigitalInput( POLL_DEVICE_STATUS__DigitalInput__, this );
        m_DigitalInputList.Add( POLL_DEVICE_STATUS__DigitalInput__, POLL_DEVICE_STATUS );
        
        POLL_BATTERY_STATUS = new Crestron.Logos.SplusObjects.DigitalInput( POLL_BATTERY_STATUS__DigitalInput__, this );
        m_DigitalInputList.Add( POLL_BATTERY_STATUS__DigitalInput__, POLL_BATTERY_STATUS );
        
        MOVE_TO_SOFT_LOWER = new Crestron.Logos.SplusObjects.DigitalInput( MOVE_TO_SOFT_LOWER__DigitalInput__, this );
        m_DigitalInputList.Add( MOVE_TO_SOFT_LOWER__DigitalInput__, MOVE_TO_SOFT_LOWER );
        
        MOVE_TO_SOFT_UPPER = new Crestron.Logos.SplusObjects.DigitalInput( MOVE_TO_SOFT_UPPER__DigitalInput__, this );
        m_DigitalInputList.Add( MOVE_TO_SOFT_UPPER__DigitalInput__, MOVE_TO_SOFT_UPPER );
        
        MOVE_TO_FAVORITED_POSITION = new Crestron.Logos.SplusObjects.DigitalInput( MOVE_TO_FAVORITED_POSITION__DigitalInput__, this );
        m_DigitalInputList.Add( MOVE_TO_FAVORITED_POSITION__DigitalInput__, MOVE_TO_FAVORITED_POSITION );
        
        STOP = new Crestron.Logos.SplusObjects.DigitalInput( STOP__DigitalInput__, this );
        m_DigitalInputList.Add( STOP__DigitalInput__, STOP );
        
        UP = new Crestron.Logos.SplusObjects.DigitalInput( UP__DigitalInput__, this );
        m_DigitalInputList.Add( UP__DigitalInput__, UP );
        
        DOWN = new Crestron.Logos.SplusObjects.DigitalInput( DOWN__DigitalInput__, this );
        m_DigitalInputList.Add( DOWN__DigitalInput__, DOWN );
        
        TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( TOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( TOGGLE__DigitalInput__, TOGGLE );
        
        SET_LEVEL_FINAL = new Crestron.Logos.SplusObjects.DigitalInput( SET_LEVEL_FINAL__DigitalInput__, this );
        m_DigitalInputList.Add( SET_LEVEL_FINAL__DigitalInput__, SET_LEVEL_FINAL );
        
        TILT_UP = new Crestron.Logos.SplusObjects.DigitalInput( TILT_UP__DigitalInput__, this );
        m_DigitalInputList.Add( TILT_UP__DigitalInput__, TILT_UP );
        
        TILT_DOWN = new Crestron.Logos.SplusObjects.DigitalInput( TILT_DOWN__DigitalInput__, this );
        m_DigitalInputList.Add( TILT_DOWN__DigitalInput__, TILT_DOWN );
        
        SHADE_LEVEL_OUTPUT = new Crestron.Logos.SplusObjects.AnalogOutput( SHADE_LEVEL_OUTPUT__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHADE_LEVEL_OUTPUT__AnalogSerialOutput__, SHADE_LEVEL_OUTPUT );
        
        BATTERY_LEVEL = new Crestron.Logos.SplusObjects.AnalogOutput( BATTERY_LEVEL__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BATTERY_LEVEL__AnalogSerialOutput__, BATTERY_LEVEL );
        
        BATTERY_IMAGE_LEVEL = new Crestron.Logos.SplusObjects.AnalogOutput( BATTERY_IMAGE_LEVEL__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BATTERY_IMAGE_LEVEL__AnalogSerialOutput__, BATTERY_IMAGE_LEVEL );
        
        DEVICE_RESPONSE = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_RESPONSE__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_RESPONSE__AnalogSerialOutput__, DEVICE_RESPONSE );
        
        DEVICE_TYPE = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_TYPE__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_TYPE__AnalogSerialOutput__, DEVICE_TYPE );
        
        DEVICE_STATUS = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_STATUS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_STATUS__AnalogSerialOutput__, DEVICE_STATUS );
        
        DEVICE_BATTERY = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_BATTERY__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_BATTERY__AnalogSerialOutput__, DEVICE_BATTERY );
        
        SET_LEVEL = new Crestron.Logos.SplusObjects.StringOutput( SET_LEVEL__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SET_LEVEL__AnalogSerialOutput__, SET_LEVEL );
        
        SHADE_LEVEL_INPUT = new Crestron.Logos.SplusObjects.AnalogInput( SHADE_LEVEL_INPUT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHADE_LEVEL_INPUT__AnalogSerialInput__, SHADE_LEVEL_INPUT );
        
        // The bridge input holds up to 128 characters. The handler copies it into a 50-character
        // working string before parsing.
        BRIDGE_RESPONSE = new Crestron.Logos.SplusObjects.StringInput( BRIDGE_RESPONSE__AnalogSerialInput__, 128, this );
        m_StringInputList.Add( BRIDGE_RESPONSE__AnalogSerialInput__, BRIDGE_RESPONSE );
        
        DEVICEID = new Crestron.Logos.SplusObjects.StringParameter( DEVICEID__Parameter__, this );
        m_ParameterList.Add( DEVICEID__Parameter__, DEVICEID );
        
        
        // Every digital command fires on push. The one exception is SET_LEVEL_FINAL below, which
        // is attached to release.
        POLL_DEVICE_TYPE.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_DEVICE_TYPE_OnPush_2, false ) );
        POLL_DEVICE_STATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_DEVICE_STATUS_OnPush_1, false ) );
        POLL_BATTERY_STATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_BATTERY_STATUS_OnPush_0, false ) );
        MOVE_TO_SOFT_LOWER.OnDigitalPush.Add( new InputChangeHandlerWrapper( MOVE_TO_SOFT_LOWER_OnPush_3, false ) );
        MOVE_TO_SOFT_UPPER.OnDigitalPush.Add( new InputChangeHandlerWrapper( MOVE_TO_SOFT_UPPER_OnPush_4, false ) );
        MOVE_TO_FAVORITED_POSITION.OnDigitalPush.Add( new InputChangeHandlerWrapper( MOVE_TO_FAVORITED_POSITION_OnPush_5, false ) );
        STOP.OnDigitalPush.Add( new InputChangeHandlerWrapper( STOP_OnPush_6, false ) );
        UP.OnDigitalPush.Add( new InputChangeHandlerWrapper( UP_OnPush_7, false ) );
        DOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( DOWN_OnPush_8, false ) );
        TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( TOGGLE_OnPush_9, false ) );
        TILT_UP.OnDigitalPush.Add( new InputChangeHandlerWrapper( TILT_UP_OnPush_10, false ) );
        TILT_DOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( TILT_DOWN_OnPush_11, false ) );
        // Attaching to release lets the level be adjusted while SET_LEVEL_FINAL is held, with a
        // single POINTSET sent when it is let go.
        SET_LEVEL_FINAL.OnDigitalRelease.Add( new InputChangeHandlerWrapper( SET_LEVEL_FINAL_OnRelease_12, false ) );
        // Every change of the bridge string triggers a full parse. The analog level change only
        // refreshes the SET_LEVEL text.
        BRIDGE_RESPONSE.OnSerialChange.Add( new InputChangeHandlerWrapper( BRIDGE_RESPONSE_OnChange_13, false ) );
        SHADE_LEVEL_INPUT.OnAnalogChange.Add( new InputChangeHandlerWrapper( SHADE_LEVEL_INPUT_OnChange_14, false ) );
        // The NVRAM structure declares no fields. It is still populated and assigned to NVRAM to
        // complete the base class setup.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Left empty because all setup is done in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding straight to SplusObject. Signal
    /// creation happens later in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_ELVOVIO_INSYNCTIVE_SHADE_AND_BLIND ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    
    /// <summary>
    /// An empty persistent-storage structure. The module keeps no state across restarts, so
    /// G_SHADELEVEL starts at 0 each time.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
    }
    
    /// <summary>
    /// Wraps CEvent so that each boolean result comes back as the int 1 or 0 that S+ code expects.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        /// <summary>
        /// Returns 1 if the event was signalled within the timeout in milliseconds, otherwise 0.
        /// </summary>
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    
    }
    
    /// <summary>
    /// Wraps CMutex in the same way, turning the acquire result into 1 or 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        /// <summary>
        /// Returns 1 when the mutex was acquired, otherwise 0.
        /// </summary>
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
    
    }
    
}
