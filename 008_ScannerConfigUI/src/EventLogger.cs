namespace ScannerConfigUI
{
    /// <summary>
    /// Debug logging hook; messages are not written anywhere.
    /// </summary>
    public class EventLogger
    {
        public static void log(string str)
        {
			// The message is discarded; callers rely on log never throwing.
			str.Clone();
        }
		
	}

}
