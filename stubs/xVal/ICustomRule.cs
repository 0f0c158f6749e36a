// Stand-in for xVal's xVal.RuleProviders.ICustomRule (xVal.dll): a validation attribute that hands
// its rule on to the client side.
using xVal.Rules;

namespace xVal.RuleProviders
{
    public interface ICustomRule
    {
        CustomRule ToCustomRule();
    }
}
