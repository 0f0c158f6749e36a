// Stand-in for Selmevik.ActionTrail.Logging.ExtendedLogData (Selmevik.ActionTrail, an outside library
// of the maker). Written from the Sdk's caller (ActionTrailActivityLogger): the account, user and
// short message that go with an action-trail entry.
namespace Selmevik.ActionTrail.Logging
{
    public class ExtendedLogData
    {
        public string AccountId { get; set; }

        public string Username { get; set; }

        public string ShortMessage { get; set; }
    }
}
