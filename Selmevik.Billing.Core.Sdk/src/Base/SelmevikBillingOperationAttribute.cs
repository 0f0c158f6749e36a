/*
 * Attribute carrying an operation path and default role names; with no AttributeUsage declared, it
 * can mark any target.
 */
using System;

namespace Selmevik.Billing.Core.Sdk.Base
{
    public class SelmevikBillingOperationAttribute : Attribute
    {
        public SelmevikBillingOperationAttribute(string operationPath, string[] defaultRoles)
        {
            // Stores the caller's array reference rather than a copy.
            this.DefaultRoles = defaultRoles;
            this.OperationPath = operationPath;
        }

        public string[] DefaultRoles { get; set; }
        public string OperationPath { get; set; }
    }
}
