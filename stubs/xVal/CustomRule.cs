// Stand-in for xVal's xVal.Rules.CustomRule (xVal.dll): a client-side rule that names the JavaScript
// function to run, the parameters handed to it and the message shown when it fails.
namespace xVal.Rules
{
    public class CustomRule
    {
        public CustomRule(string jsFunctionName, object parameters, string errorMessage)
        {
            JsFunctionName = jsFunctionName;
            Parameters = parameters;
            ErrorMessage = errorMessage;
        }

        public string JsFunctionName { get; private set; }

        public object Parameters { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
