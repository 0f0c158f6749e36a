// Stand-in for WIF 3.5's Microsoft.IdentityModel.Claims.ClaimsIdentity (Microsoft.IdentityModel.dll):
// a claims identity made from another identity, whose name and authentication it takes.
using System.IdentityModel.Tokens;
using System.Security.Principal;

namespace Microsoft.IdentityModel.Claims
{
    public class ClaimsIdentity : IClaimsIdentity
    {
        private readonly IIdentity identity;

        public ClaimsIdentity(IIdentity identity)
        {
            this.identity = identity;
        }

        public string Name
        {
            get { return identity.Name; }
        }

        public string AuthenticationType
        {
            get { return identity.AuthenticationType; }
        }

        public bool IsAuthenticated
        {
            get { return identity.IsAuthenticated; }
        }

        public SecurityToken BootstrapToken { get; set; }
    }
}
