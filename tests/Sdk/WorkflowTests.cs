using System.Runtime.Serialization;
using Selmevik.Billing.Core.Sdk.WorkflowBase;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Workflows: the properties of an account's workflow kept as JSON by WorkflowProperties.
    /// WorkflowEngine (GetWorkflowMapByAccount, InitWorkflow) is not run: its WorkflowRuntime
    /// property needs WF3's runtime types, which Mono's System.Workflow.Runtime does not define, so
    /// the class does not load under Mono.
    /// </summary>
    public class WorkflowTests
    {
        [Fact]
        public void PropertiesAreWrittenAsJsonAndReadBackOntoAnInstance()
        {
            var properties = new SignupProperties { ApiKey = "key-1", Quota = 5, Region = "north" };
            string json = properties.ToJSON();
            Assert.Contains("\"ApiKey\":\"key-1\"", json);

            var loaded = new SignupProperties { ApiKey = "old", Quota = 1 };
            loaded.FromJSON(json);
            Assert.Equal(new object[] { "key-1", 5, "north" }, new object[] { loaded.ApiKey, loaded.Quota, loaded.Region });
        }

        [DataContract]
        public class SignupProperties : WorkflowProperties
        {
            [DataMember]
            public string Region;

            [DataMember]
            public string ApiKey { get; set; }

            [DataMember]
            public int Quota { get; set; }
        }
    }
}
