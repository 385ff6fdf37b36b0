/*
 * Drives a bridge over a TCP link on port 23: it sends one-line text queries and one set command,
 * and turns the bridge's replies into string outputs. LogosSplusInitialize builds the strings,
 * queue, socket and signals and then attaches the handlers; FunctionMain waits for initialization,
 * connects to the IP_ADDRESS parameter and sets both queue indices to 1. Text arriving on
 * DEVICE_RESPONSE is appended to a fixed array queue and drained by whichever event finds no drain
 * running, while the two push inputs call the sender directly. Every send goes through
 * ELVOVIOCONTROL under one lock, which stores the last action and device in G_ACTION and G_DEVICE;
 * the receive handler reads these to route and label short replies. The status handler stores the
 * socket state that the sender polls and tries to reconnect when the link drops.
 */
namespace UserModule_ZALBERIO
{
    #region Namespaces
    using System;
    using Crestron.Logos.SplusLibrary;
    using Crestron.Logos.SplusObjects;
    using Crestron.SimplSharp;
    #endregion // Namespaces
    /// <summary>
    /// Event handlers share the instance fields below; only ELVOVIOCONTROL takes a lock, so the
    /// queue indices and the drain flag are read and written outside it.
    /// </summary>
    public class UserModuleClass_ZALBERIO : Crestron.Logos.SplusObjects.SplusObject
    {
        #region Variables
        /// <summary>
        /// Each index constant is used twice in LogosSplusInitialize, to construct the signal and
        /// as its key in the matching list, so changing one moves that signal to another slot.
        /// </summary>
        const uint SYSTEM_INFO__DigitalInput__ = 0;
        const uint UPDATE_ALL_DEVICES__DigitalInput__ = 1;
        const uint DEVICE_RESPONSE__AnalogSerialInput__ = 0;
        const uint VERSION__AnalogSerialOutput__ = 0;
        const uint MAC_ADDRESS__AnalogSerialOutput__ = 1;
        const uint NUMBER_OF_DEVICES__AnalogSerialOutput__ = 2;
        const uint LAST_TRIGGERED_ID__AnalogSerialOutput__ = 3;
        const uint BRIDGE_RESPONSE__AnalogSerialOutput__ = 4;
        const uint IP_ADDRESS__Parameter__ = 10;
        
        
        DigitalInput SYSTEM_INFO;
        DigitalInput UPDATE_ALL_DEVICES;
        /// <summary>
        /// Carries commands to be queued; each change becomes one queue entry of the form
        /// ACTION-DDD or POINTSET-DDD,VVV.
        /// </summary>
        StringInput DEVICE_RESPONSE;
        StringOutput VERSION;
        StringOutput MAC_ADDRESS;
        StringOutput NUMBER_OF_DEVICES;
        StringOutput LAST_TRIGGERED_ID;
        /// <summary>
        /// Receives the labelled replies for device, status and battery queries, each built as
        /// action-device,data.
        /// </summary>
        StringOutput BRIDGE_RESPONSE;
        /// <summary>
        /// The single connection to the bridge; all sends, the receive buffer and the status events
        /// come through it.
        /// </summary>
        SplusTcpClient CLIENT;
        StringParameter IP_ADDRESS;
        /// <summary>
        /// Index of the next queued command to send. Slots 1 to 128 are used and slot 0 is not; the
        /// queue is empty when this equals G_QUEUEENDPOSITION.
        /// </summary>
        ushort G_QUEUESTARTPOSITION = 0;
		/// <summary>
		/// Index of the next free slot; it reaches 129 once slot 128 is filled, which makes
		/// ADDTOQUEUE wait.
		/// </summary>
		ushort G_QUEUEENDPOSITION = 0;
		/// <summary>
		/// Result of the last SocketConnectClient call; a negative value is reported as a failed
		/// connect.
		/// </summary>
		short G_CONNECTIONSTATUS = 0;
		/// <summary>
		/// Last status reported by the status handler; ELVOVIOCONTROL polls it for the value 2
		/// before sending.
		/// </summary>
		short G_SOCKETSTATUS = 0;
		/// <summary>
		/// 1 while a thread is draining the queue and 0 otherwise; ADDTOQUEUE sets it before
		/// draining and RESETQUEUE clears it once the queue is empty.
		/// </summary>
		short G_QUEUESENDING = 0;
		/// <summary>
		/// Action of the most recent request; the receive handler chooses the parser for a
		/// five-character reply by this value, and two parsers copy it into their output.
		/// </summary>
		CrestronString G_ACTION;
		/// <summary>
		/// Three-character device of the most recent request, used to label replies that carry no
		/// device of their own.
		/// </summary>
		CrestronString G_DEVICE;
		/// <summary>
		/// Device count from the last accepted count reply, at most three characters;
		/// UPDATEALLDEVICES converts it to its loop bound.
		/// </summary>
		CrestronString G_DEVICES;
		/// <summary>
		/// 129 slots of 50 characters each, created in LogosSplusInitialize.
		/// </summary>
		CrestronString[] G_QUEUE;
        SplusNVRAM _SplusNVRAM = null;
        #endregion // Variables
        #region Constructor
        
        /// <summary>
        /// Passes the instance name, reference and string encoding to SplusObject; all other setup
        /// happens in LogosSplusInitialize.
        /// </summary>
        public UserModuleClass_ZALBERIO ( String InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : 
            base( InstanceName, ReferenceID, nEncodingType )
        {
        }
        #endregion // Constructor
        #region Callbacks
        /// <summary>
        /// Runs once at start: WaitForInitializationComplete blocks until start-up is done, so
        /// CLIENT and IP_ADDRESS exist before the connect.
        /// </summary>
        public override object FunctionMain (  object __obj__ )
        {
            
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                
                __context__.SourceCodeLine = 559;
                WaitForInitializationComplete ( ) ; 
                __context__.SourceCodeLine = 566;
                // The connect result only chooses which message is printed; later drops are
                // handled by the status handler.
                G_CONNECTIONSTATUS = (short) ( Functions.SocketConnectClient( CLIENT , IP_ADDRESS , 23 , 1 ) ) ; 
                __context__.SourceCodeLine = 568;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( G_CONNECTIONSTATUS < 0 ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 569;
                    Print ( "(MAIN): Failed to Connect to Bridge, IP: {0}\u000D\u000A" , IP_ADDRESS ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 571;
                    Print ( "(MAIN): Successfully Connected to Bridge, IP: {0}\u000D\u000A" , IP_ADDRESS ) ; 
                    } 
                
                __context__.SourceCodeLine = 574;
                // Both indices start at 1, so slot 0 stays unused and start equal to end reads as
                // an empty queue.
                G_QUEUESTARTPOSITION = 1 ; 
                __context__.SourceCodeLine = 575;
                G_QUEUEENDPOSITION = 1 ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            }
            
        
        #endregion // Callbacks
        #region Functions
        /// <summary>
        /// Sends one request to the bridge as a CRLF-terminated text line and records ACTION and
        /// DEVICE in G_ACTION and G_DEVICE. The receive handler reads these two to label replies,
        /// so a reply is always attributed to the most recently sent request. The critical section
        /// holds other threads' requests back until this one's closing pause is over.
        /// </summary>
        void ELVOVIOCONTROL ( SplusExecutionContext __context__, CrestronString ACTION , CrestronString DEVICE , CrestronString DEVICEACTION )
            { 
            // Send result; only the POINTSET branch reads it.
            short VSOCKETSTATUS = 0;
            
            ushort I = 0;
            
            CrestronString VDATA;
            // Capacity 100 holds the formatted request, for example "?POINTID-012" plus CR LF.
            VDATA  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            
            // The lock is a static field, so requests from every instance of this class wait on
            // it, and the POINTSET follow-up below calls this method again while it is held.
            g_criticalSection.Enter();
            try
            {
            __context__.SourceCodeLine = 139;
            // Set even when the action turns out to be undefined, and before the socket wait, so
            // the receive handler switches to the new action up to about 200 ms before anything is
            // sent.
            G_ACTION  .UpdateValue ( ACTION  ) ; 
            __context__.SourceCodeLine = 140;
            G_DEVICE  .UpdateValue ( DEVICE  ) ; 
            __context__.SourceCodeLine = 142;
            VDATA  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 144;
            I = 0 ; 
            // Waits while G_SOCKETSTATUS is not 2 (connected), checking every 20 ms up to 10
            // times (about 200 ms at most). It then sends anyway.
            __context__.SourceCodeLine = 147;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue(Functions.BoolToInt( G_SOCKETSTATUS != 2 )) && Functions.TestForTrue(Functions.BoolToInt( I < 10 )))) ))  ) 
                { 
                __context__.SourceCodeLine = 148;
                Functions.Delay (  20 ) ; 
                __context__.SourceCodeLine = 149;
                I = (ushort) ( (I + 1) ) ; 
                __context__.SourceCodeLine = 147;
                } 
            
            __context__.SourceCodeLine = 152;
            // BRIDGEINFO and POINTCOUNT send fixed queries that ignore DEVICE; the other queries
            // put DEVICE after a dash, so POINTID with DEVICE "012" gives "?POINTID-012" and CR
            // LF.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "BRIDGEINFO" ) ))  ) 
                { 
                __context__.SourceCodeLine = 153;
                VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , "?BRIDGEINFO\u000D\u000A" ) ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 154;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "POINTCOUNT" ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 155;
                    VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , "?POINTCOUNT\u000D\u000A" ) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 156;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "POINTID" ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 157;
                        MakeString ( VDATA , "?POINTID-{0}\u000D\u000A" , DEVICE ) ; 
                        __context__.SourceCodeLine = 158;
                        VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , VDATA ) ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 159;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "POINTDEVICE" ) ))  ) 
                            { 
                            __context__.SourceCodeLine = 160;
                            MakeString ( VDATA , "?POINTDEVICE-{0}\u000D\u000A" , DEVICE ) ; 
                            __context__.SourceCodeLine = 161;
                            VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , VDATA ) ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 162;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "POINTSTATUS" ) ))  ) 
                                { 
                                __context__.SourceCodeLine = 163;
                                MakeString ( VDATA , "?POINTSTATUS-{0}\u000D\u000A" , DEVICE ) ; 
                                __context__.SourceCodeLine = 164;
                                VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , VDATA ) ) ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 165;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "POINTBATTERYGET" ) ))  ) 
                                    { 
                                    __context__.SourceCodeLine = 166;
                                    MakeString ( VDATA , "?POINTBATTERYGET-{0}\u000D\u000A" , DEVICE ) ; 
                                    __context__.SourceCodeLine = 167;
                                    VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , VDATA ) ) ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 168;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ACTION  ==  "POINTSET" ) ))  ) 
                                        { 
                                        __context__.SourceCodeLine = 169;
                                        // The only command form, with "!" instead of "?" and the
                                        // action value after a comma: DEVICE "012" and
                                        // DEVICEACTION "001" give "!POINTSET-012,001" and CR LF.
                                        MakeString ( VDATA , "!POINTSET-{0},{1}\u000D\u000A" , DEVICE , DEVICEACTION ) ; 
                                        __context__.SourceCodeLine = 170;
                                        VSOCKETSTATUS = (short) ( Functions.SocketSend( CLIENT , VDATA ) ) ; 
                                        __context__.SourceCodeLine = 171;
                                        // A send result of 0 counts as sent; the 50 ms pause and
                                        // the status query that follows read the device's new
                                        // state back, and they also leave G_ACTION at POINTSTATUS,
                                        // so the short replies that come next are parsed as
                                        // status.
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  VSOCKETSTATUS == 0 ) ))  ) 
                                            { 
                                            __context__.SourceCodeLine = 172;
                                            Functions.Delay (  50 ) ; 
                                            __context__.SourceCodeLine = 173;
                                            ELVOVIOCONTROL (  __context__ , "POINTSTATUS", DEVICE, "000") ; 
                                            } 
                                        
                                        else 
                                            { 
                                            __context__.SourceCodeLine = 175;
                                            Print ( "(ElvovioControl): POINTSET Unsuccessful!\u000D\u000A" ) ; 
                                            } 
                                        
                                        } 
                                    
                                    else 
                                        { 
                                        __context__.SourceCodeLine = 178;
                                        // Nothing is sent, but G_ACTION and G_DEVICE have already
                                        // been overwritten and the closing pause still runs.
                                        Print ( "(ElvovioControl): Requested Action Is Undefined\u000D\u000A" ) ; 
                                        } 
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            __context__.SourceCodeLine = 181;
            // With this pause each call holds the lock for at least 50 ms, and a successful
            // POINTSET, with its own pause and its follow-up call, holds it for at least 150 ms.
            Functions.Delay (  50 ) ; 
            }
            finally { g_criticalSection.Leave(); }
            
            }
            
        /// <summary>
        /// Advances past the command just sent; the slot keeps its text until RESETQUEUE sets the
        /// indices back to 1 and a later append overwrites it.
        /// </summary>
        void REMOVEFROMQUEUE ( SplusExecutionContext __context__ )
            { 
            __context__.SourceCodeLine = 187;
            G_QUEUESTARTPOSITION = (ushort) ( (G_QUEUESTARTPOSITION + 1) ) ; 
            
            
            }
            
        /// <summary>
        /// Empties the queue by setting both indices to 1 and clears the drain flag, so the next
        /// ADDTOQUEUE starts a new drain. Its one caller runs it after the drain loop finds start
        /// equal to end.
        /// </summary>
        void RESETQUEUE ( SplusExecutionContext __context__ )
            { 
            __context__.SourceCodeLine = 192;
            G_QUEUESTARTPOSITION = 1 ; 
            __context__.SourceCodeLine = 193;
            G_QUEUEENDPOSITION = 1 ; 
            __context__.SourceCodeLine = 194;
            G_QUEUESENDING = 0 ; 
            
            
            }
            
        /// <summary>
        /// Drains the queue on the calling thread: it parses each slot into action, device and
        /// action value, sends it through ELVOVIOCONTROL, advances the start index and pauses 50
        /// ms. The loop reads the end index again on each pass, so commands appended by other
        /// events during the drain are sent too.
        /// </summary>
        void QUEUESTARTSENDING ( SplusExecutionContext __context__ )
            { 
            CrestronString VACTION;
            CrestronString VID;
            CrestronString VDEVICE;
            CrestronString VCURRENTACTION;
            CrestronString VCOMMAND;
            ushort VPOSITION = 0;
            VACTION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
            VID  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
            // Device and action value hold three characters, the same form as the three-digit IDs
            // built by TOTHREEDIGIT.
            VDEVICE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            VCURRENTACTION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            VCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            
            
            __context__.SourceCodeLine = 209;
            // Sets the flag for a caller that has not; ADDTOQUEUE sets it before it calls here.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_QUEUESENDING == 0 ) ))  ) 
                { 
                __context__.SourceCodeLine = 210;
                G_QUEUESENDING = 1 ; 
                } 
            
            __context__.SourceCodeLine = 213;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_QUEUESTARTPOSITION < G_QUEUEENDPOSITION ) ))  ) 
                { 
                __context__.SourceCodeLine = 215;
                VCOMMAND  .UpdateValue ( G_QUEUE [ G_QUEUESTARTPOSITION ]  ) ; 
                __context__.SourceCodeLine = 220;
                // Find returns a 1-based position or 0, so any command that contains POINTSET
                // takes the set path.
                VPOSITION = (ushort) ( Functions.Find( "POINTSET", VCOMMAND ) ) ; 
                __context__.SourceCodeLine = 222;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  VPOSITION > 0 ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 224;
                    // Set form: for "POINTSET-012,001" the last three characters give "001",
                    // Remove cuts "POINTSET-" off VCOMMAND into VID, dropping its last character
                    // gives "POINTSET", and the first three remaining characters give the device
                    // "012".
                    VCURRENTACTION  .UpdateValue ( Functions.Right ( VCOMMAND ,  3 )  ) ; 
                    __context__.SourceCodeLine = 226;
                    VID  .UpdateValue ( Functions.Remove ( "-" , VCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 228;
                    VACTION  .UpdateValue ( Functions.Left ( VID ,  Functions.Length( VID ) - 1 )  ) ; 
                    __context__.SourceCodeLine = 230;
                    VDEVICE  .UpdateValue ( Functions.Left ( VCOMMAND ,  3 )  ) ; 
                    __context__.SourceCodeLine = 232;
                    ELVOVIOCONTROL (  __context__ , VACTION, VDEVICE, VCURRENTACTION) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 236;
                    // Query form: for "POINTSTATUS-012" the device is the last three characters
                    // "012", the action is the text before the first dash, and the action value is
                    // the fixed "000".
                    VCURRENTACTION  .UpdateValue ( "000"  ) ; 
                    __context__.SourceCodeLine = 238;
                    VDEVICE  .UpdateValue ( Functions.Right ( VCOMMAND ,  3 )  ) ; 
                    __context__.SourceCodeLine = 240;
                    VID  .UpdateValue ( Functions.Remove ( "-" , VCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 242;
                    VACTION  .UpdateValue ( Functions.Left ( VID ,  Functions.Length( VID ) - 1 )  ) ; 
                    __context__.SourceCodeLine = 244;
                    ELVOVIOCONTROL (  __context__ , VACTION, VDEVICE, VCURRENTACTION) ; 
                    } 
                
                __context__.SourceCodeLine = 247;
                // Advanced only after the send returns, so the start index still points at this
                // command while ELVOVIOCONTROL runs.
                REMOVEFROMQUEUE (  __context__  ) ; 
                __context__.SourceCodeLine = 248;
                // Adds 50 ms between queued commands on top of the pause inside ELVOVIOCONTROL.
                Functions.Delay (  50 ) ; 
                __context__.SourceCodeLine = 213;
                } 
            
            __context__.SourceCodeLine = 253;
            // Reached only when start equals end; both go back to 1 so later appends reuse the
            // slots from the beginning.
            RESETQUEUE (  __context__  ) ; 
            
            
            }
            
        /// <summary>
        /// Appends a command at the end index and starts draining if no drain is running.
        /// G_QUEUESENDING is set before the call, so a second event that arrives during a drain
        /// only appends. The drain then sends that command. Slots go up to index 128; when they
        /// are full, the command waits until the drain has emptied the queue.
        /// </summary>
        void ADDTOQUEUE ( SplusExecutionContext __context__, CrestronString COMMAND )
            { 
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_QUEUEENDPOSITION > 128 ) ))  ) 
                { 
                Functions.Delay (  20 ) ; 
                } 
            
            __context__.SourceCodeLine = 259;
            // Write first, then advance: a drain comparing start with end sees the command only
            // after its text is in the slot.
            G_QUEUE [ G_QUEUEENDPOSITION]  .UpdateValue ( COMMAND  ) ; 
            __context__.SourceCodeLine = 260;
            G_QUEUEENDPOSITION = (ushort) ( (G_QUEUEENDPOSITION + 1) ) ; 
            __context__.SourceCodeLine = 262;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_QUEUESENDING == 0 ) ))  ) 
                { 
                __context__.SourceCodeLine = 263;
                G_QUEUESENDING = 1 ; 
                __context__.SourceCodeLine = 264;
                QUEUESTARTSENDING (  __context__  ) ; 
                } 
            
            
            }
            
        /// <summary>
        /// Left-pads a decimal string with zeros to three characters: "7" gives "007" and "42"
        /// gives "042". Any other length, including an empty string, is copied into the
        /// three-character result as it is.
        /// </summary>
        CrestronString TOTHREEDIGIT ( SplusExecutionContext __context__, CrestronString VALUE )
            { 
            CrestronString VRESULT;
            ushort VLENGTH = 0;
            VRESULT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            
            
            __context__.SourceCodeLine = 276;
            VLENGTH = (ushort) ( Functions.Length( VALUE ) ) ; 
            __context__.SourceCodeLine = 278;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  VLENGTH == 1 ) ))  ) 
                { 
                __context__.SourceCodeLine = 279;
                MakeString ( VRESULT , "00{0}" , VALUE ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 280;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  VLENGTH == 2 ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 281;
                    MakeString ( VRESULT , "0{0}" , VALUE ) ; 
                    }
                
                else 
                    { 
                    __context__.SourceCodeLine = 283;
                    VRESULT  .UpdateValue ( VALUE  ) ; 
                    } 
                }
            
            __context__.SourceCodeLine = 286;
            return ( VRESULT ) ; 
            
            }
            
        /// <summary>
        /// Parses the bridge info reply. The version is the text between the first space and the
        /// first comma, and the MAC is the text after "MAC: " minus its last two characters. For
        /// "Version 2.1, MAC: AB" with CR LF, VTEMP becomes "Version 2.1,", then "2.1,", which
        /// gives "2.1"; DATA becomes " MAC: AB" and CR LF, then "AB" and CR LF, which gives "AB".
        /// </summary>
        void UPDATEINFO ( SplusExecutionContext __context__, CrestronString DATA )
            { 
            CrestronString VVERSION;
            CrestronString VMAC;
            CrestronString VTEMP;
            VVERSION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
            VMAC  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
            VTEMP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            
            
            __context__.SourceCodeLine = 299;
            VTEMP  .UpdateValue ( Functions.Remove ( "," , DATA )  ) ; 
            __context__.SourceCodeLine = 300;
            // Remove trims VTEMP itself; its return value is dropped, so only the trimmed
            // remainder is used.
            Functions.Remove ( " " , VTEMP ) ; 
            __context__.SourceCodeLine = 301;
            VVERSION  .UpdateValue ( Functions.Left ( VTEMP ,  Functions.Length( VTEMP ) - 1 )  ) ; 
            __context__.SourceCodeLine = 304;
            // DATA has already lost everything through the first comma, so this search starts
            // after the version.
            Functions.Remove ( "MAC: " , DATA ) ; 
            __context__.SourceCodeLine = 305;
            VMAC  .UpdateValue ( Functions.Left ( DATA ,  Functions.Length( DATA ) - 2 )  ) ; 
            __context__.SourceCodeLine = 307;
            VERSION  .UpdateValue ( VVERSION  ) ; 
            __context__.SourceCodeLine = 308;
            MAC_ADDRESS  .UpdateValue ( VMAC  ) ; 
            
            
            }
            
        /// <summary>
        /// Stores and publishes a device count. The receive handler passes a five-character reply,
        /// and cutting the last two characters from "012" plus CR LF leaves "012".
        /// </summary>
        void UPDATEDEVICENUMBER ( SplusExecutionContext __context__, CrestronString DATA )
            { 
            CrestronString VDEVICES;
            VDEVICES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
            
            
            __context__.SourceCodeLine = 315;
            VDEVICES  .UpdateValue ( Functions.Left ( DATA ,  Functions.Length( DATA ) - 2 )  ) ; 
            __context__.SourceCodeLine = 317;
            // Both bounds are text comparisons through CompareStrings: "012" follows "0" because
            // it is longer with the same first character, and it precedes "129" because "0" sorts
            // before "1".
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  Functions.TestForTrue(Functions.BoolToInt( Functions.CompareStrings( VDEVICES , "0" ) > 0 ))  && Functions.TestForTrue(Functions.BoolToInt( Functions.CompareStrings( VDEVICES , "129" ) < 0 ))) ) )  ) 
                { 
                __context__.SourceCodeLine = 318;
                NUMBER_OF_DEVICES  .UpdateValue ( VDEVICES  ) ; 
                __context__.SourceCodeLine = 320;
                G_DEVICES  .UpdateValue ( VDEVICES  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 322;
                // A rejected count leaves NUMBER_OF_DEVICES and G_DEVICES at their previous
                // values.
                Print ( "(UpdateDeviceNumber): {0} is an invalid number of devices\u000D\u000A" , DATA ) ; 
                } 
            
            
            }
            
        /// <summary>
        /// Publishes a device reply labelled with the request stored last: G_ACTION "POINTDEVICE",
        /// G_DEVICE "012" and DATA "abc" give "POINTDEVICE-012,abc".
        /// </summary>
        void UPDATEDEVICE ( SplusExecutionContext __context__, CrestronString DATA )
            { 
            CrestronString VTEMPRESPONSE;
            VTEMPRESPONSE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 330;
            MakeString ( VTEMPRESPONSE , "{0}-{1},{2}" , G_ACTION , G_DEVICE , DATA ) ; 
            __context__.SourceCodeLine = 334;
            BRIDGE_RESPONSE  .UpdateValue ( VTEMPRESPONSE  ) ; 
            
            
            }
            
        /// <summary>
        /// Builds "POINTSTATUS-device,state" from either a full status reply or a bare state. A
        /// reply that contains POINTSTATUS carries its own device; otherwise the device comes from
        /// G_DEVICE.
        /// </summary>
        void UPDATEPOINTSTATUS ( SplusExecutionContext __context__, CrestronString DATA )
            { 
            ushort VPOSITION = 0;
            
            CrestronString VDEVICE;
            CrestronString VSTATE;
            CrestronString VSTATETEMP;
            CrestronString VTEMPRESPONSE;
            VDEVICE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            VSTATE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            VSTATETEMP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
            VTEMPRESPONSE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 346;
            VPOSITION = (ushort) ( Functions.Find( "POINTSTATUS", DATA ) ) ; 
            __context__.SourceCodeLine = 348;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  VPOSITION > 0 ) ))  ) 
                { 
                __context__.SourceCodeLine = 349;
                // Everything through the first dash is removed from DATA, and the last five
                // characters split the rest: for "ABCxyz" plus CR LF (eight characters) the device
                // is the first three, "ABC", and the state is the last five minus CR LF, "xyz".
                Functions.Remove ( "-" , DATA ) ; 
                __context__.SourceCodeLine = 350;
                VDEVICE  .UpdateValue ( Functions.Left ( DATA ,  Functions.Length( DATA ) - 5 )  ) ; 
                __context__.SourceCodeLine = 351;
                // LAST_TRIGGERED_ID changes only on this path, where the reply names its own
                // device.
                LAST_TRIGGERED_ID  .UpdateValue ( VDEVICE  ) ; 
                __context__.SourceCodeLine = 353;
                VSTATETEMP  .UpdateValue ( Functions.Right ( DATA ,  5 )  ) ; 
                __context__.SourceCodeLine = 354;
                VSTATE  .UpdateValue ( Functions.Left ( VSTATETEMP ,  Functions.Length( VSTATETEMP ) - 2 )  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 356;
                // Bare state: the receive handler has already cut CR LF, and the device is the one
                // last requested.
                VSTATE  .UpdateValue ( DATA  ) ; 
                __context__.SourceCodeLine = 357;
                VDEVICE  .UpdateValue ( G_DEVICE  ) ; 
                } 
            
            __context__.SourceCodeLine = 360;
            MakeString ( VTEMPRESPONSE , "POINTSTATUS-{0},{1}" , VDEVICE , VSTATE ) ; 
            __context__.SourceCodeLine = 364;
            BRIDGE_RESPONSE  .UpdateValue ( VTEMPRESPONSE  ) ; 
            
            
            }
            
        /// <summary>
        /// Publishes a battery reply in the same G_ACTION-G_DEVICE,DATA form as UPDATEDEVICE; the
        /// receive handler calls it only while G_ACTION is POINTBATTERYGET.
        /// </summary>
        void UPDATEDEVICEBATTERY ( SplusExecutionContext __context__, CrestronString DATA )
            { 
            CrestronString VTEMPRESPONSE;
            VTEMPRESPONSE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 32, this );
            
            
            __context__.SourceCodeLine = 371;
            MakeString ( VTEMPRESPONSE , "{0}-{1},{2}" , G_ACTION , G_DEVICE , DATA ) ; 
            __context__.SourceCodeLine = 375;
            BRIDGE_RESPONSE  .UpdateValue ( VTEMPRESPONSE  ) ; 
            
            
            }
            
        /// <summary>
        /// Asks for the device count, then sends device, status and battery queries for each device
        /// from 1 to that count, bypassing the queue. Each request waits for ELVOVIOCONTROL's lock
        /// and holds it for at least 50 ms, so each device takes at least 150 ms.
        /// </summary>
        void UPDATEALLDEVICES ( SplusExecutionContext __context__ )
            { 
            ushort I = 0;
            
            ushort MAX = 0;
            
            CrestronString VIDSTRING;
            CrestronString VIDTHREEDIGITS;
            VIDSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            VIDTHREEDIGITS  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            
            
            __context__.SourceCodeLine = 385;
            ELVOVIOCONTROL (  __context__ , "POINTCOUNT", "0", "0") ; 
            __context__.SourceCodeLine = 387;
            // G_DEVICES holds whatever count the receive handler has stored by the time the
            // POINTCOUNT call returns; Atoi turns "012" into 12.
            MAX = (ushort) ( Functions.Atoi( G_DEVICES ) ) ; 
            __context__.SourceCodeLine = 389;
            ushort __FN_FORSTART_VAL__1 = 1 ;
            ushort __FN_FOREND_VAL__1 = MAX; 
            int __FN_FORSTEP_VAL__1 = 1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) : (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1); I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 393;
                VIDSTRING  .UpdateValue ( Functions.ItoA (  I )  ) ; 
                __context__.SourceCodeLine = 395;
                // IDs are padded to the same three-character form that the queued commands carry,
                // so 7 becomes "007".
                VIDTHREEDIGITS  .UpdateValue ( TOTHREEDIGIT (  __context__ , VIDSTRING)  ) ; 
                __context__.SourceCodeLine = 397;
                // Each query sets G_ACTION before it is sent, so the receive handler passes the
                // reply that follows to the parser for that query.
                ELVOVIOCONTROL (  __context__ , "POINTDEVICE", VIDTHREEDIGITS, "0") ; 
                __context__.SourceCodeLine = 398;
                ELVOVIOCONTROL (  __context__ , "POINTSTATUS", VIDTHREEDIGITS, "0") ; 
                __context__.SourceCodeLine = 399;
                ELVOVIOCONTROL (  __context__ , "POINTBATTERYGET", VIDTHREEDIGITS, "0") ; 
                __context__.SourceCodeLine = 389;
                } 
            
            
            }
            
        #endregion // Functions
        #region Structures
        /// <summary>
        /// NVRAM structure with no fields; it is still built and assigned to NVRAM during
        /// initialization.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
        
        }
        
        #endregion // Structures
        #region Private Member Functions
        /// <summary>
        /// Returns 1 for null and 0 for anything else.
        /// </summary>
        public int IsNull (object obj)
        { return (obj == null) ? 1 : 0; }
        /// <summary>
        /// Static, so one lock is shared by every instance of this class; ELVOVIOCONTROL holds it
        /// for each request, pauses included.
        /// </summary>
        private static CCriticalSection g_criticalSection = new CCriticalSection();
        #endregion // Private Member Functions
        #region Procedures
        /// <summary>
        /// Requests bridge info and then the device count; the replies reach VERSION, MAC_ADDRESS
        /// and NUMBER_OF_DEVICES through the receive handler.
        /// </summary>
        object SYSTEM_INFO_OnPush_0 ( Object __EventInfo__ )
        { 
            SignalEventArgs __PushEventInfo__ = __EventInfo__ as SignalEventArgs;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__PushEventInfo__);
                
                __context__.SourceCodeLine = 444;
                ELVOVIOCONTROL (  __context__ , "BRIDGEINFO", "0", "0") ; 
                __context__.SourceCodeLine = 445;
                // This short pause follows the 50 ms pause inside ELVOVIOCONTROL, which ends
                // before the lock is released.
                Functions.Delay (  20 ) ; 
                __context__.SourceCodeLine = 446;
                ELVOVIOCONTROL (  __context__ , "POINTCOUNT", "0", "0") ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __PushEventInfo__ ); }
            return this;
            
            
        }
        
        /// <summary>
        /// Runs the full sweep; with a count of 12 that is 37 requests, each holding the lock for
        /// at least 50 ms.
        /// </summary>
        object UPDATE_ALL_DEVICES_OnPush_1 ( Object __EventInfo__ )
        { 
            SignalEventArgs __PushEventInfo__ = __EventInfo__ as SignalEventArgs;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__PushEventInfo__);
                
                __context__.SourceCodeLine = 452;
                UPDATEALLDEVICES (  __context__  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __PushEventInfo__ ); }
            return this;
            
            
        }
        
        /// <summary>
        /// Each change becomes one queue entry; if a drain is already running this returns once the
        /// command is appended, otherwise this event drains the queue itself.
        /// </summary>
        object DEVICE_RESPONSE_OnChange_2 ( Object __EventInfo__ )
        { 
            SignalEventArgs __ChangeEventInfo__ = __EventInfo__ as SignalEventArgs;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__ChangeEventInfo__);
                
                __context__.SourceCodeLine = 467;
                ADDTOQUEUE (  __context__ , DEVICE_RESPONSE) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __ChangeEventInfo__ ); }
            return this;
            
            
        }
        
        /// <summary>
        /// Only logs; the send wait in ELVOVIOCONTROL depends on G_SOCKETSTATUS from the status
        /// handler, not on this event.
        /// </summary>
        object CLIENT_OnSocketConnect_3 ( Object __Info__ )
        {
        SocketEventInfo __socketInfo = (SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__socketInfo);
            
            __context__.SourceCodeLine = 480;
            Print ( "(SocketConnect): Connected to Socket, IP: {0}\u000D\u000A" , IP_ADDRESS ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__socketInfo); }
        return this;
        
        }
        
        /// <summary>
        /// Only logs; no reconnect is attempted here.
        /// </summary>
        object CLIENT_OnSocketDisconnect_4 ( Object __Info__ )
        {
        SocketEventInfo __socketInfo = (SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__socketInfo);
            
            __context__.SourceCodeLine = 485;
            Print ( "(SocketDisconnect) Disconnected from Socket, IP: {0}\u000D\u000A" , IP_ADDRESS ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__socketInfo); }
        return this;
        
        }
        
        /// <summary>
        /// Classifies each received chunk. Text containing POINTSTATUS goes to UPDATEPOINTSTATUS
        /// whole; a five-character chunk is routed by "$" and G_ACTION; other text containing
        /// "Version" goes to UPDATEINFO. Anything else is dropped when the buffer is cleared.
        /// </summary>
        object CLIENT_OnSocketReceive_5 ( Object __Info__ )
        {
        SocketEventInfo __socketInfo = (SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__socketInfo);
            CrestronString VINPUT;
            VINPUT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 128, this );
            
            ushort POSITION = 0;
            ushort LENGTH = 0;
            
            
            __context__.SourceCodeLine = 494;
            // The parsers work on VINPUT, which holds at most 128 characters.
            VINPUT  .UpdateValue ( CLIENT.SocketRxBuf  ) ; 
            __context__.SourceCodeLine = 495;
            LENGTH = (ushort) ( Functions.Length( VINPUT ) ) ; 
            __context__.SourceCodeLine = 497;
            POSITION = (ushort) ( Functions.Find( "POINTSTATUS", VINPUT ) ) ; 
            __context__.SourceCodeLine = 499;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  POSITION > 0 ) ))  ) 
                { 
                __context__.SourceCodeLine = 500;
                UPDATEPOINTSTATUS (  __context__ , VINPUT) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 501;
                // The parsers treat the last two of the five characters as CR LF. Without a "$"
                // the chunk is a device count such as "012"; with one it answers the last query
                // and is passed on, minus those two characters, to the parser that G_ACTION
                // selects.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  LENGTH == 5 ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 502;
                    POSITION = (ushort) ( Functions.Find( "$", VINPUT ) ) ; 
                    __context__.SourceCodeLine = 503;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  POSITION == 0 ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 504;
                        UPDATEDEVICENUMBER (  __context__ , VINPUT) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 505;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_ACTION  ==  "POINTDEVICE" ) ))  ) 
                            { 
                            __context__.SourceCodeLine = 506;
                            UPDATEDEVICE (  __context__ , Functions.Left( VINPUT, (Functions.Length( VINPUT ) - 2) )) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 507;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_ACTION  ==  "POINTSTATUS" ) ))  ) 
                                { 
                                __context__.SourceCodeLine = 508;
                                UPDATEPOINTSTATUS (  __context__ , Functions.Left( VINPUT, (Functions.Length( VINPUT ) - 2) )) ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 509;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_ACTION  ==  "POINTBATTERYGET" ) ))  ) 
                                    { 
                                    __context__.SourceCodeLine = 510;
                                    UPDATEDEVICEBATTERY (  __context__ , Functions.Left( VINPUT, (Functions.Length( VINPUT ) - 2) )) ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 512;
                                    Print ( "(SOCKETRECEIVE): Issue - Input Data has a length of 5, but does not match.\u000D\u000A" ) ; 
                                    } 
                                
                                }
                            
                            }
                        
                        }
                    
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 515;
                    // Reached only for chunks that contain no POINTSTATUS and are not five
                    // characters long.
                    POSITION = (ushort) ( Functions.Find( "Version", VINPUT ) ) ; 
                    __context__.SourceCodeLine = 516;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  POSITION > 0 ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 517;
                        UPDATEINFO (  __context__ , VINPUT) ; 
                        } 
                    
                    }
                
                }
            
            __context__.SourceCodeLine = 521;
            // Cleared at the end of the handler whichever branch ran, so the next event parses
            // only data that arrived after this one.
            Functions.ClearBuffer ( CLIENT.SocketRxBuf ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__socketInfo); }
        return this;
        
        }
        
        /// <summary>
        /// Status 4 or 5 (broken remotely or locally) or 9 (network link lost) means the link is
        /// down, and one reconnect to port 23 is attempted here. Status 2 means connected. Any
        /// further reconnect attempt comes only from a later status event.
        /// </summary>
        object CLIENT_OnSocketStatus_6 ( Object __Info__ )
        {
        SocketEventInfo __socketInfo = (SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__socketInfo);
            short VSTATUS = 0;
            
            
            __context__.SourceCodeLine = 527;
            VSTATUS = (short) ( __socketInfo.SocketStatus ) ; 
            // Stored for ELVOVIOCONTROL, which waits for the value 2 before it sends.
            G_SOCKETSTATUS = VSTATUS ; 
            __context__.SourceCodeLine = 529;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue(Functions.BoolToInt( VSTATUS == 4 )) || Functions.TestForTrue(Functions.BoolToInt( VSTATUS == 5 )) || Functions.TestForTrue(Functions.BoolToInt( VSTATUS == 9 )))) ))  ) 
                { 
                __context__.SourceCodeLine = 530;
                Print ( "(SOCKETSTATUS): Lost connection to the bridge, IP: {0}\u000D\u000A" , IP_ADDRESS ) ; 
                __context__.SourceCodeLine = 531;
                Print ( "(SOCKETSTATUS): Attempting to reconnect\u000D\u000A" ) ; 
                __context__.SourceCodeLine = 533;
                // Same port as FunctionMain; a negative result is only printed.
                G_CONNECTIONSTATUS = (short) ( Functions.SocketConnectClient( CLIENT , IP_ADDRESS , 23 , 1 ) ) ; 
                __context__.SourceCodeLine = 535;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  G_CONNECTIONSTATUS < 0 ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 536;
                    Print ( "(SOCKETSTATUS): Failed to reconnect\u000D\u000A" ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 538;
                    Print ( "(SOCKETSTATUS): Successfully reconnected\u000D\u000A" ) ; 
                    } 
                
                } 
            
            else if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  VSTATUS == 2 ) ))  ) 
                { 
                __context__.SourceCodeLine = 541;
                Print ( "(SOCKETSTATUS): Successfully connected to the bridge, IP: {0}\u000D\u000A" , IP_ADDRESS ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__socketInfo); }
        return this;
        
        }
        
        #endregion // Procedures
        
        #region Initialization
        
        // user-supplied constructor
        public override void LogosSimplSharpInitialize()
        
            {
            
            }
            
        
        /// <summary>
        /// Builds every string, the queue, the socket and the signals, and attaches the handlers
        /// only after that, so no handler runs before the fields it reads exist.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            SocketInfo __socketInfo = new SocketInfo( 1, this );
            InitialParametersClass.ResolveHostName = __socketInfo.ResolveHostName;
            
            _SplusNVRAM = new SplusNVRAM( this );
            
            // G_ACTION holds 128 characters, but G_DEVICE and G_DEVICES hold only 3, matching
            // three-digit IDs and counts.
            G_ACTION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 128, this );
            G_DEVICE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            G_DEVICES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            // 129 entries, so that indices 1 to 128 can be used.
            G_QUEUE  = new CrestronString[ 129 ];
            for( uint i = 0; i < 129; i++ )
                G_QUEUE [i]  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            // Receive buffer of 16384 bytes; the receive handler reads it and clears it.
            CLIENT = new SplusTcpClient ( 16384, this );
            
            SYSTEM_INFO = new DigitalInput( SYSTEM_INFO__DigitalInput__, this );
            m_DigitalInputList.Add( SYSTEM_INFO__DigitalInput__, SYSTEM_INFO );
            
            UPDATE_ALL_DEVICES = new DigitalInput( UPDATE_ALL_DEVICES__DigitalInput__, this );
            m_DigitalInputList.Add( UPDATE_ALL_DEVICES__DigitalInput__, UPDATE_ALL_DEVICES );
            
            // String input with a maximum of 128 characters; each change is queued.
            DEVICE_RESPONSE = new StringInput( DEVICE_RESPONSE__AnalogSerialInput__, 128, this );
            m_StringInputList.Add( DEVICE_RESPONSE__AnalogSerialInput__, DEVICE_RESPONSE );
            
            VERSION = new StringOutput( VERSION__AnalogSerialOutput__, this );
            m_StringOutputList.Add( VERSION__AnalogSerialOutput__, VERSION );
            MAC_ADDRESS = new StringOutput( MAC_ADDRESS__AnalogSerialOutput__, this );
            m_StringOutputList.Add( MAC_ADDRESS__AnalogSerialOutput__, MAC_ADDRESS );
            NUMBER_OF_DEVICES = new StringOutput( NUMBER_OF_DEVICES__AnalogSerialOutput__, this );
            m_StringOutputList.Add( NUMBER_OF_DEVICES__AnalogSerialOutput__, NUMBER_OF_DEVICES );
            LAST_TRIGGERED_ID = new StringOutput( LAST_TRIGGERED_ID__AnalogSerialOutput__, this );
            m_StringOutputList.Add( LAST_TRIGGERED_ID__AnalogSerialOutput__, LAST_TRIGGERED_ID );
            BRIDGE_RESPONSE = new StringOutput( BRIDGE_RESPONSE__AnalogSerialOutput__, this );
            m_StringOutputList.Add( BRIDGE_RESPONSE__AnalogSerialOutput__, BRIDGE_RESPONSE );
            
            IP_ADDRESS = new StringParameter( IP_ADDRESS__Parameter__, this );
            m_ParameterList.Add( IP_ADDRESS__Parameter__, IP_ADDRESS );
            
            
            // Handlers are attached last, after every field they read has been created.
            SYSTEM_INFO.OnDigitalPush.Add( new InputChangeHandlerWrapper( SYSTEM_INFO_OnPush_0, false ) );
            UPDATE_ALL_DEVICES.OnDigitalPush.Add( new InputChangeHandlerWrapper( UPDATE_ALL_DEVICES_OnPush_1, false ) );
            DEVICE_RESPONSE.OnSerialChange.Add( new InputChangeHandlerWrapper( DEVICE_RESPONSE_OnChange_2, false ) );
            CLIENT.OnSocketConnect.Add( new SocketHandlerWrapper( CLIENT_OnSocketConnect_3, false ) );
            CLIENT.OnSocketDisconnect.Add( new SocketHandlerWrapper( CLIENT_OnSocketDisconnect_4, false ) );
            CLIENT.OnSocketReceive.Add( new SocketHandlerWrapper( CLIENT_OnSocketReceive_5, false ) );
            CLIENT.OnSocketStatus.Add( new SocketHandlerWrapper( CLIENT_OnSocketStatus_6, false ) );
            
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        /// <summary>
        /// Wrapper that reports CEvent results as 1 or 0 instead of a bool.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        /// <summary>
        /// Wrapper that reports CMutex waits as 1 or 0 instead of a bool.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() : base() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        #endregion // Initialization
        
    }
    
}
