// Stand-in for WIF 3.5's Microsoft.IdentityModel.Claims.IClaimsPrincipal (Microsoft.IdentityModel.dll):
// a principal whose identity is a claims identity.
using System.Security.Principal;

namespace Microsoft.IdentityModel.Claims
{
    public interface IClaimsPrincipal : IPrincipal
    {
    }
}
