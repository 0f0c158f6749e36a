namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    using System;
    using System.Collections.Generic;
    using Selmevik.Billing.Core.DataLayer.Repositories;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    /// <summary>
    /// Class for manipulation of the termination origin objects.
    /// </summary>
    public class TerminationOriginHelper
    {
        /// <summary>
        /// Returns all termination origin objects.
        /// </summary>
        /// <returns>A list of all available termination origin objects.</returns>
        public static IList<TerminationOrigin> ListAll()
        {
            // Stays null when the policy swallows an error, so callers must tell null (failure)
            // from an empty list (no origins).
            IList<TerminationOrigin> availableOrigins = null;

            try
            {
                using (var repo = new TerminationOriginRepository())
                {
                    // Each data object is wrapped through the DataObject setter, so conversion
                    // rules live in TerminationOrigin.
                    var origins = repo.ListAll();

                    availableOrigins = new List<TerminationOrigin>();

                    foreach (var dataObj in origins)
                    {
                        availableOrigins.Add(new TerminationOrigin { DataObject = dataObj });
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");

                if (rethrow)
                {
                    throw;
                }
            }

            return availableOrigins;
        }

        /// <summary>
        /// Returns the termination origin object with the specified name.
        /// </summary>
        /// <param name="name">Termination origin name.</param>
        /// <returns>Matching termination origin or null.</returns>
        public static TerminationOrigin GetByName(string name)
        {
            // Null is returned both when no origin has the name and when the policy swallows an
            // error.
            TerminationOrigin origin = null;

            try
            {
                using (var repo = new TerminationOriginRepository())
                {
                    var originDataObj = repo.GetByName(name);

                    if (originDataObj != null)
                    {
                        origin = new TerminationOrigin { DataObject = originDataObj };
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");

                if (rethrow)
                {
                    throw;
                }
            }

            return origin;
        }

        /// <summary>
        /// Returns the termination origin object with given id.
        /// </summary>
        /// <param name="id">Id of the termination origin.</param>
        /// <returns>Termination origin object or null.</returns>
        public static TerminationOrigin GetById(Guid id)
        {
            // Null is returned both when the id is unknown and when the policy swallows an error.
            TerminationOrigin origin = null;

            try
            {
                using (var repo = new TerminationOriginRepository())
                {
                    var originDataObj = repo.GetById(id);

                    if (originDataObj != null)
                    {
                        origin = new TerminationOrigin { DataObject = originDataObj };
                    }
                }
            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");

                if (rethrow)
                {
                    throw;
                }
            }

            return origin;
        }
    }
}
