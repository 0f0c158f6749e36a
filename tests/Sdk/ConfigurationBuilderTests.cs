/*
 * Exercises two configuration builders against the database. Application settings are created,
 * updated by key and by object, read back and deleted by key. Plug-in settings are kept per
 * plug-in, reseller and key: updating an existing key keeps its Id, updating a new key adds it,
 * another reseller sees none, deleting twice or creating for an unknown plug-in throws
 * ArgumentException.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Configuration.Utility;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Configuration builders: application settings by key and plug-in settings by plug-in,
    /// reseller and key, created, read, updated and deleted in the database.
    /// </summary>
    public class ConfigurationBuilderTests
    {
        /// <summary>
        /// A fresh token per test instance keeps keys and plug-in names apart from earlier runs.
        /// </summary>
        private readonly string token = Guid.NewGuid().ToString("N");

        public ConfigurationBuilderTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void ApplicationConfigurationIsCreatedUpdatedReadAndDeletedByKey()
        {
            string key = "app-" + token;
            // Create returns the stored object; its Id is compared after the later updates.
            ApplicationConfigurationData created = ApplicationConfigurationBuilder.Create(new ApplicationConfigurationData(key, "one"));
            Assert.Equal("one", ApplicationConfigurationBuilder.GetByKey(key).Value);

            ApplicationConfigurationBuilder.UpdateByKey(key, "two");
            Assert.Equal("two", ApplicationConfigurationBuilder.GetByKey(key).Value);
            created.Value = "three";
            // Update with the created object changes the same row that UpdateByKey changed, as the
            // matching Id shows.
            ApplicationConfigurationBuilder.Update(created);
            ApplicationConfigurationData stored = ApplicationConfigurationBuilder.GetByKey(key);
            Assert.Equal(new object[] { created.Id, "three" }, new object[] { stored.Id, stored.Value });

            ApplicationConfigurationBuilder.DeleteByKey(key);
            // After DeleteByKey, reading the key gives null.
            Assert.Null(ApplicationConfigurationBuilder.GetByKey(key));
        }

        [Fact]
        public void PluginConfigurationIsKeptPerPluginAndResellerAndRefusedForAnUnknownPlugin()
        {
            Guid reseller = Guid.NewGuid();
            string plugin = "plugin-" + token;
            // The plug-in row must exist before settings are created for it.
            Database.Save(new PluginData { Name = plugin, FullClassName = "none", Enabled = true });

            PluginConfiguration created = PluginConfigurationBuilder.Create(new PluginConfiguration { PluginName = plugin, ResellerId = reseller, Key = "url", Value = "http://one" });
            // An existing key is changed in place and keeps its Id, while "user" has no row yet
            // and is added by this Update.
            PluginConfigurationBuilder.Update("url", "http://two", plugin, reseller);
            PluginConfigurationBuilder.Update("user", "jane", plugin, reseller);
            PluginConfiguration url = PluginConfigurationBuilder.GetByKey("url", reseller, plugin);
            Assert.Equal(new object[] { created.Id, "http://two", plugin, reseller }, new object[] { url.Id, url.Value, url.PluginName, url.ResellerId });
            Assert.Equal("jane", PluginConfigurationBuilder.GetById(PluginConfigurationBuilder.GetByKey("user", reseller, plugin).Id).Value);
            // Settings are per reseller, so another reseller's look-up gives null.
            Assert.Null(PluginConfigurationBuilder.GetByKey("url", Guid.NewGuid(), plugin));

            PluginConfigurationBuilder.Delete(created.Id);
            Assert.Null(PluginConfigurationBuilder.GetById(created.Id));
            // Deleting an id that is already gone throws instead of doing nothing.
            Assert.Throws<ArgumentException>(() => PluginConfigurationBuilder.Delete(created.Id));
            // A plug-in name with no plug-in row is refused on Create.
            Assert.Throws<ArgumentException>(() => PluginConfigurationBuilder.Create(new PluginConfiguration { PluginName = "missing-" + token, ResellerId = reseller, Key = "url" }));
        }
    }
}
