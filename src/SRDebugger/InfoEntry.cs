namespace SRDebugger
{
    using System;
    using SRF;

    /// <summary>
    /// Used by the information panel to display a readonly value. Use Create() for better performance with non-updated values.
    /// </summary>
    public sealed class InfoEntry
    {
        /// <summary>
        /// Set only by Create. With the public constructor this stays null, so Value returns "Error
        /// (NullReferenceException)".
        /// </summary>
        private Func<object> _valueGetter;

        public InfoEntry()
        {
        }

        public string Title
        {
            get;
            set;
        }

        public object Value
        {
            get
            {
                try
                {
                    // A throwing getter becomes an error string naming the exception type, so one
                    // bad entry cannot break the panel.
                    return _valueGetter();
                }
                catch (Exception e)
                {
                    return "Error ({0})".Fmt(e.GetType().Name);
                }
            }
        }

        public bool IsPrivate
        {
            get;
            private set;
        }

        /// <summary>
        /// Create a info entry from a func that returns a value. This never caches the value, use for frequently updated values (i.e. frame rate)
        /// </summary>
        public static InfoEntry Create(string name, Func<object> getter, bool isPrivate = false)
        {
            return new InfoEntry()
            {
                Title = name,
                _valueGetter = getter,
                IsPrivate = isPrivate
            };
        }

        /// <summary>
        /// Create a info entry from a value. This holds a local reference to the value, use for not-frequently updated values (i.e. screen resolution) 
        /// </summary>
        public static InfoEntry Create(string name, object value, bool isPrivate = false)
        {
            return new InfoEntry()
            {
                Title = name,
                _valueGetter = () => value,
                IsPrivate = isPrivate
            };
        }
    }
}
