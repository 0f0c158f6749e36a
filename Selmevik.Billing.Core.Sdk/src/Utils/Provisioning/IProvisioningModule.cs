/*
 * Module that performs provisioning from a dictionary of string properties.
 */
using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.Utils.Provisioning
{
    public interface IProvisioningModule
    {
        void DoProvisioning(Dictionary<string, string> properties);
    }
}
