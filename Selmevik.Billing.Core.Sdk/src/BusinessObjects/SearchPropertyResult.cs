/*
 * Identifies one search hit by object type and object Id, with no serialization attributes.
 */
using System;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class SearchPropertyResult
    {
        public SearchPropertyObjectType ObjectType { get; set; }
        public Guid ObjectId { get; set; }
    }
}
