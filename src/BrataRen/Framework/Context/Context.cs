using System.Collections.Generic;

namespace BrataRen.Framework.Context
{
    /// <summary>
    /// Process-wide configuration: named contexts, each a set of key/value pairs. Filled at start by
    /// ContextInitializer through ContextBuilder and read by the services when they start.
    /// </summary>
    public class Context
    {
        private static Context instance;

        private readonly Dictionary<string, Dictionary<string, object>> contexts = new Dictionary<string, Dictionary<string, object>>();

        public static Context GetInstance()
        {
            if (instance == null)
            {
                instance = new Context();
            }
            return instance;
        }

        public bool HasContext(string i_context)
        {
            return contexts.ContainsKey(i_context);
        }

        public bool ContainsData(string i_context, string i_key)
        {
            return HasContext(i_context) && contexts[i_context].ContainsKey(i_key);
        }

        /// <summary>
        /// Returns null for a missing context or key.
        /// </summary>
        public object GetData(string i_context, string i_key)
        {
            return ContainsData(i_context, i_key) ? contexts[i_context][i_key] : null;
        }

        /// <summary>
        /// Creates the context if needed and stores the value, replacing an earlier one. The only
        /// caller passes false for the flag, whose meaning the callers do not show; it changes
        /// nothing here.
        /// </summary>
        public void PutData(string i_context, string i_key, object i_value, bool i_flag)
        {
            AddContext(i_context);
            contexts[i_context][i_key] = i_value;
        }

        internal void AddContext(string i_context)
        {
            if (!contexts.ContainsKey(i_context))
            {
                contexts[i_context] = new Dictionary<string, object>();
            }
        }
    }
}
