namespace BrataRen.Framework.Context
{
    /// <summary>
    /// Fluent writer into Context.GetInstance(): BeginContext opens a named context, PutData adds
    /// to it, EndContext closes it.
    /// </summary>
    public class ContextBuilder
    {
        private string currentContext;

        public static ContextBuilder Create()
        {
            return new ContextBuilder();
        }

        public ContextBuilder BeginContext(string i_context)
        {
            currentContext = i_context;
            Context.GetInstance().AddContext(i_context);
            return this;
        }

        public ContextBuilder PutData(string i_key, object i_value)
        {
            Context.GetInstance().PutData(currentContext, i_key, i_value, false);
            return this;
        }

        public ContextBuilder EndContext()
        {
            currentContext = null;
            return this;
        }
    }
}
