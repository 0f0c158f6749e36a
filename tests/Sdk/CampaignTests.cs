/*
 * Saves a campaign with a single code, valid from yesterday for thirty days, and reads it back by
 * that code. An unknown code gives null. The test then extends ValidThru on the object read back,
 * saves it again, and reads it by name to check that the date changed, the Id stayed and the one
 * code remains.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Tests.DataLayer;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// CampaignsHelper saves a campaign with its code, finds it by code and by name, and
    /// saves changes to it.
    /// </summary>
    public class CampaignTests
    {
        [Fact]
        public void CampaignIsSavedFoundByCodeAndNameAndUpdated()
        {
            // The schema is ensured here because this class has no constructor and uses no
            // context.
            Database.EnsureSchema();
            string unique = Guid.NewGuid().ToString("N");
            DateTime from = DateTime.Today.AddDays(-1), thru = DateTime.Today.AddDays(30);
            var campaign = new Campaign
            {
                Name = "campaign-" + unique, ValidFrom = from, ValidThru = thru,
                CampaignCodes = new List<CampaignCode> { new CampaignCode { Code = "code-" + unique, CanBeUsedTimes = 3, ValidFrom = from, ValidThru = thru } }
            };

            Campaign saved = CampaignsHelper.SaveCampaign(campaign);
            // SaveCampaign returns the campaign with an Id assigned.
            Assert.NotEqual(Guid.Empty, saved.Id);

            Campaign byCode = CampaignsHelper.GetCampaignByCode("code-" + unique);
            Assert.Equal(saved.Id, byCode.Id);
            Assert.Equal(3, Assert.Single(byCode.CampaignCodes).CanBeUsedTimes);
            Assert.Null(CampaignsHelper.GetCampaignByCode("no-code-" + unique));

            byCode.ValidThru = thru.AddDays(10);
            // Saving the object read back, which already has an Id, updates the campaign: the name
            // look-up gives the same Id and still a single code.
            CampaignsHelper.SaveCampaign(byCode);
            Campaign byName = CampaignsHelper.GetCampaignByName("campaign-" + unique);
            Assert.Equal(saved.Id, byName.Id);
            Assert.Equal(thru.AddDays(10), byName.ValidThru);
            Assert.Equal("code-" + unique, Assert.Single(byName.CampaignCodes).Code);
        }
    }
}
