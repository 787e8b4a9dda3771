/*
 * Turns an argument array into a case-insensitive map from switch to value: a token starting with
 * '-' or '/' names a switch set to "1", and a later plain token sets that switch's value.
 */
namespace Drarovio.ScanApp.Library
{
    using System.Collections.Specialized;

    public class CommandLineParser
    {
        private StringDictionary m_arguments;

        public StringDictionary Arguments
        {
            get { return m_arguments; }
        }

        bool IsASwitch( string s )
        {
            // s must be non-empty, because Substring(0, 1) throws on an empty string.
            if ( s.Substring( 0, 1 ) == "-" || s.Substring( 0, 1 ) == "/" )
            {
                return true;
            }
            return false;
        }

        string StripLeadingChar( string s )
        {
            // A lone "-" or "/" is kept whole as its own key.
            if ( s.Length > 1 ) return s.Substring( 1 );
            return s;
        }

        public CommandLineParser( string[] args )
        {
            m_arguments = new StringDictionary();
            string lastArgumentSwitch = string.Empty;
            // Example: "-out a.txt /v" gives out=a.txt and v=1. "-a x y" leaves a=y. A repeated
            // "-a" keeps its earlier value. Tokens before any switch are ignored.
            foreach ( string arg in args )
            {
                if ( IsASwitch( arg ) )
                {
                    lastArgumentSwitch = StripLeadingChar( arg );

                    if ( !m_arguments.ContainsKey( lastArgumentSwitch ) )
                    {
                        m_arguments.Add( lastArgumentSwitch, "1" );
                    }
                }
                else if ( lastArgumentSwitch != string.Empty )
                {
                    m_arguments[ lastArgumentSwitch ] = arg;
                }
            }
        }

        public string this[ string Param ]
        {
            // Returns null for a switch that was not given.
            get { return m_arguments[ Param ]; }
        }
    }
}
