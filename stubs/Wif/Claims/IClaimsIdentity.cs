// Stand-in for WIF 3.5's Microsoft.IdentityModel.Claims.IClaimsIdentity (Microsoft.IdentityModel.dll):
// an identity that keeps the token the caller signed in with (the bootstrap token).
using System.IdentityModel.Tokens;
using System.Security.Principal;

namespace Microsoft.IdentityModel.Claims
{
    public interface IClaimsIdentity : IIdentity
    {
        SecurityToken BootstrapToken { get; set; }
    }
}
