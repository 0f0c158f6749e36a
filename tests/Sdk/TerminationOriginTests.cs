/*
 * Saves a termination origin with a unique name and reads it back through the list, by name and by
 * id. An unknown name or id gives null.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Termination origins read through TerminationOriginHelper.
    /// </summary>
    public class TerminationOriginTests
    {
        public TerminationOriginTests()
        {
            TestSupport.Start();
        }

        [Fact]
        public void OriginsAreListedAndFoundByNameAndById()
        {
            // The unique name means GetByName matches only this row, even though earlier runs
            // leave rows in the table.
            var origin = new TerminationOriginData { Name = "origin-" + Guid.NewGuid(), CanBeReactivated = true };
            Database.Save(origin);

            Assert.Contains(TerminationOriginHelper.ListAll(), o => o.Id == origin.Id && o.Name == origin.Name && o.CanBeReactivated);
            Assert.Equal(origin.Id, TerminationOriginHelper.GetByName(origin.Name).Id);
            Assert.Equal(origin.Name, TerminationOriginHelper.GetById(origin.Id).Name);
        }

        [Fact]
        public void UnknownNameOrIdGivesNull()
        {
            Assert.Null(TerminationOriginHelper.GetByName("no-origin-" + Guid.NewGuid()));
            Assert.Null(TerminationOriginHelper.GetById(Guid.NewGuid()));
        }
    }
}
