// Stand-in for the control processor's runtime library: the base class of a module and the few
// types its generated code sets up, plus the host-side call that says initialization is complete.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    /// <summary>
    /// Gives each module a base class whose input, output and parameter lists start empty, and lets
    /// module code block in WaitForInitializationComplete until the host calls
    /// InitializationComplete; most other hooks do nothing or only print.
    /// </summary>
    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public abstract class SplusObject
    {
        protected readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new();
        protected readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new();
        protected readonly Dictionary<uint, StringInput> m_StringInputList = new();
        protected readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new();
        protected readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new();
        protected readonly Dictionary<uint, StringOutput> m_StringOutputList = new();
        protected readonly Dictionary<uint, StringParameter> m_ParameterList = new();
        protected SplusStructureBase NVRAM;
        readonly ManualResetEventSlim initialized = new();

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding ) { }

        public abstract object FunctionMain( object obj );
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        /// <summary>Host side: the parameters are set and the signals joined.</summary>
        public void InitializationComplete() => initialized.Set();

        protected void WaitForInitializationComplete() => initialized.Wait();

        protected SplusExecutionContext SplusFunctionMainStartCode() => new();
        protected SplusExecutionContext SplusThreadStartCode( object eventInfo ) => new();
        protected void ObjectFinallyHandler( object eventInfo = null ) { }
        protected void ObjectCatchHandler( Exception e ) => Console.WriteLine( e );

        protected void Print( string format, params object[] args ) =>
            Console.Write( string.Format( CultureInfo.InvariantCulture, format, args ) );

        protected void MakeString( CrestronString target, string format, params object[] args ) =>
            target.UpdateValue( string.Format( CultureInfo.InvariantCulture, format, args ) );
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) { }
        public void PopulateCustomAttributeList( bool unused ) { }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int unused, bool unused2, bool unused3 ) { }
    }

    public class SocketInfo
    {
        public bool ResolveHostName;
        public SocketInfo( int unused, SplusObject owner ) { }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}
