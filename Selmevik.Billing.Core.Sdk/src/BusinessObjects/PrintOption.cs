/*
 * Three data-contract print choices; Default is 2, so a zero-initialized value is FullGraphics
 * rather than Default.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute()]
    public enum PrintOption
    {
        [EnumMemberAttribute]
        FullGraphics = 0,
        [EnumMemberAttribute]
        NoBackground = 1,
        [EnumMemberAttribute]
        Default = 2
    }
}
