/*
 * Event arguments with no data beyond what EventArgsBase provides.
 */
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.HeartBeat
{
    public class HeartBeatEventArgs : EventArgsBase
    {
        public HeartBeatEventArgs()
        {
        }
    }
}
