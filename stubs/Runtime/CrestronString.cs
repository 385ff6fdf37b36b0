// Stand-in for the control processor's runtime library: the text type that the modules' strings,
// inputs, outputs and parameters share. Only what the modules call, written from their callers.
namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    /// <summary>Text of at most its maximum length; longer text is cut.</summary>
    public class CrestronString
    {
        readonly int maxLength;
        string value = "";

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner )
        {
            this.maxLength = maxLength;
        }

        protected CrestronString( int maxLength, string text )
        {
            this.maxLength = maxLength;
            Set( text );
        }

        public static implicit operator CrestronString( string text ) => new CrestronString( int.MaxValue, text );

        public static bool operator ==( CrestronString left, CrestronString right ) => left?.value == right?.value;
        public static bool operator !=( CrestronString left, CrestronString right ) => !( left == right );
        public override bool Equals( object other ) => other is CrestronString text && this == text;
        public override int GetHashCode() => value.GetHashCode();

        public virtual void UpdateValue( CrestronString text ) => Set( text.value );

        /// <summary>Changes the text in place, as Remove and ClearBuffer do, without raising anything.</summary>
        internal void Set( string text ) => value = text.Length > maxLength ? text.Substring( 0, maxLength ) : text;

        public override string ToString() => value;
    }
}
