// Stand-in for the control processor's runtime library: the modules' inputs, outputs and
// parameters, and the host-side members that the start in example/ uses to drive and join them.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public class SignalEventArgs { }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        public InputChangeHandlerWrapper( Func<object, object> handler, bool unused ) => this.handler = handler;

        /// <summary>Runs each handler at once, in order, on the calling thread.</summary>
        internal static void Raise<T>( List<T> handlers, object info ) where T : InputChangeHandlerWrapper
        {
            foreach ( var wrapper in handlers.ToArray() )
                wrapper.handler( info );
        }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new();
        ushort value;

        public DigitalInput( uint index, SplusObject owner ) { }

        /// <summary>Host side: 0 to 1 raises OnDigitalPush, 1 to 0 raises OnDigitalRelease.</summary>
        public ushort Value
        {
            get => value;
            set
            {
                var was = this.value;
                this.value = value;
                if ( was == 0 && value != 0 )
                    InputChangeHandlerWrapper.Raise( OnDigitalPush, new SignalEventArgs() );
                else if ( was != 0 && value == 0 )
                    InputChangeHandlerWrapper.Raise( OnDigitalRelease, new SignalEventArgs() );
            }
        }
    }

    public class AnalogInput
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new();
        ushort value;

        public AnalogInput( uint index, SplusObject owner ) { }

        /// <summary>Host side: every set raises OnAnalogChange.</summary>
        public ushort UshortValue
        {
            get => value;
            set
            {
                this.value = value;
                InputChangeHandlerWrapper.Raise( OnAnalogChange, new SignalEventArgs() );
            }
        }
    }

    public class StringInput : CrestronString
    {
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new();

        public StringInput( uint index, int maxLength, SplusObject owner ) : base( maxLength, "" ) { }

        /// <summary>Host side, or a joined output: every value given raises OnSerialChange.</summary>
        public override void UpdateValue( CrestronString text )
        {
            base.UpdateValue( text );
            InputChangeHandlerWrapper.Raise( OnSerialChange, new SignalEventArgs() );
        }
    }

    public class StringParameter : CrestronString
    {
        public StringParameter( uint index, SplusObject owner ) : base( int.MaxValue, "" ) { }
    }

    public class StringOutput : CrestronString
    {
        /// <summary>Host side: raised with the text on every UpdateValue; inputs join here.</summary>
        public event Action<string> Changed;

        public StringOutput( uint index, SplusObject owner ) : base( int.MaxValue, "" ) { }

        public override void UpdateValue( CrestronString text )
        {
            base.UpdateValue( text );
            Changed?.Invoke( ToString() );
        }
    }

    /// <summary>A digital or analog output.</summary>
    public class OutputSig
    {
        /// <summary>Host side: raised with the value on every set; inputs join here.</summary>
        public event Action<ushort> Changed;
        ushort value;

        public ushort Value
        {
            get => value;
            set
            {
                this.value = value;
                Changed?.Invoke( value );
            }
        }
    }

    public class DigitalOutput : OutputSig
    {
        public DigitalOutput( uint index, SplusObject owner ) { }
    }

    public class AnalogOutput : OutputSig
    {
        public AnalogOutput( uint index, SplusObject owner ) { }
    }
}
