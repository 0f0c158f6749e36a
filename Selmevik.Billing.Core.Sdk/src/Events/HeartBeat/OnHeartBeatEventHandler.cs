/*
 * Handler signature for heartbeat events, receiving the sender and HeartBeatEventArgs.
 */
namespace Selmevik.Billing.Core.Sdk.Events.HeartBeat
{
    public delegate void OnHeartBeatEventHandler(object sender, HeartBeatEventArgs args);
}
