/*
 * Decides whether the current thread's principal may run an operation and touch the given objects.
 * CheckAuthorization<T> is the entry point. It lets administrators, explicitly allowed users, and
 * calls from T's own implementations, plugins or administrator behaviors straight through.
 * Otherwise it reads the operation's SelmevikBillingOperationAttribute and passes its roles and
 * path to the protected overload. That overload matches roles, then checks every object through
 * GetAllowedObjects, which asks configured IObjectResolver instances for the account that owns
 * each object; the class is itself a resolver for seven billing object names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using NHibernate.Linq;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using System.Reflection;
using Selmevik.Billing.Core.Sdk.Base;
using System.Threading;
using Microsoft.IdentityModel.Claims;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Billing.Core.Sdk.Configuration;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;

namespace Selmevik.Billing.Core.Sdk.Authorization
{
    public class AuthorizationHelper : IObjectResolver
    {
        /// <summary>
        /// When set, GetAccount calls this instead of creating an AccountApiProxy;
        /// GetAccountOrMasterAccount and GetAllowedObjects ignore it and always use a proxy. Being
        /// static, it is shared by every thread.
        /// </summary>
        public static Selmevik.Billing.Core.Sdk.SelmevikAccountApi.ISelmevikAccountApi AccountApi;

        /// <summary>
        /// Looks up the account for the current principal's name and throws if the identity isn't a
        /// ClaimsIdentity. Without AccountApi, a temporary proxy serves the single call and is
        /// disposed afterwards.
        /// </summary>
        public static Account GetAccount()
        {
            var identity = Thread.CurrentPrincipal.Identity as ClaimsIdentity;
            if (identity == null)
                throw new Exception("Identity is not of type ClaimsIdentity!");
            if (AccountApi == null)
            {
                using (var proxy = new AccountApiProxy())
                {
                    return proxy.GetAccountForUser(identity.Name);
                }
            }
            else
            {
                return AccountApi.GetAccountForUser(identity.Name);
            }
        }

        /// <summary>
        /// Same lookup as GetAccount, but falls back to the master account when the user has none,
        /// and always goes through a new proxy.
        /// </summary>
        public static Account GetAccountOrMasterAccount()
        {
            var identity = Thread.CurrentPrincipal.Identity as ClaimsIdentity;
            if (identity == null)
                throw new Exception("Identity is not of type ClaimsIdentity!");
            using (var proxy = new AccountApiProxy())
            {
                // First try to find related account, and then try to get Master account.
                return proxy.GetAccountForUser(identity.Name) ?? proxy.GetMasterAccount();
            }
        }

        public static bool IsAdministratorLoggedIn()
        {
            return Thread.CurrentPrincipal.IsInRole("Administrators");
        }

        /// <summary>
        /// Throws UnauthorizedAccessException unless the current principal may run the operation
        /// that called this method. T is the type whose member carries the operation attribute. The
        /// objects are those the operation touches, and their IsAllowed flags may be set along the
        /// way.
        /// </summary>
        public static void CheckAuthorization<T>(IList<AuthorizationSchemaObject> objects)
        {
            // Check if logged in user is Administrator
            if (Thread.CurrentPrincipal.IsInRole("Administrators")) return;
            // A user listed by name in the configuration skips every further check, just like an
            // administrator.
            foreach (AllowedUser user in SelmevikBilling.Instance.Authorization.ExplicitlyAllowedUsers)
                if (user.Name == Thread.CurrentPrincipal.Identity.Name) return;
            
            object[] attrs = null;
            Type type = typeof(T);

            // Getting operation method info
            MethodBase method = new System.Diagnostics.StackFrame(1, false).GetMethod();
            // Frame 1 is the operation method that called this one, and frame 2 is that
            // operation's caller. This method must therefore be called directly from the operation
            // body; an extra helper in between shifts both frames.
            MethodBase calleeMethod = new System.Diagnostics.StackFrame(2, false).GetMethod();

            // Getting operation custom attributes
            MemberInfo[] minfo = type.GetMembers();

            // Matches by member name only, ignoring signatures; when several members share the
            // name, the last one found supplies attrs.
            foreach (MemberInfo mi in minfo)
                if (mi.Name == method.Name)
                    attrs = mi.GetCustomAttributes(typeof(SelmevikBillingOperationAttribute), true); 
           
            // Check if operation is called from PlanBehavior (it doesn't have to check lower levels of function call stack, because they are plans too)
            if (calleeMethod != null && calleeMethod.DeclaringType != null)
            {
                Type[] interfaces;
                // Calls made from a subclass of T, or from a type implementing an interface whose
                // simple name equals T's name, skip all checks. Only Name is compared, so
                // namespaces play no part.
                if(calleeMethod.DeclaringType.IsSubclassOf(typeof(T)) || (interfaces = calleeMethod.DeclaringType.FindInterfaces((t, c) => t.Name == ((Type)c).Name, typeof(T))).Length > 0)
                    return;


                // Callers declared in plugin or administrator-behavior types, by subclass or
                // same-named interface, are let through the same way.
                foreach (Type i in new Type[] { typeof(Selmevik.Billing.Core.Sdk.Plugins.IPlugin), typeof(IAdministratorBehavior) })
                    if (calleeMethod.DeclaringType.IsSubclassOf(i) || (interfaces = calleeMethod.DeclaringType.FindInterfaces((t, c) => t.Name == ((Type)c).Name, i)).Length > 0)
                        return;
            }

            bool authorized = false;

            // An operation with no SelmevikBillingOperationAttribute is always refused.
            if (attrs != null && attrs.Length > 0)
            {
                // Only the first attribute found is used.
                SelmevikBillingOperationAttribute attr = attrs[0] as SelmevikBillingOperationAttribute;

                if (attr != null)
                    if (CheckAuthorization(attr.DefaultRoles, attr.OperationPath, objects))
                        authorized = true;                
            }

            if (authorized == false)
                throw new UnauthorizedAccessException();
        }

        public static bool MyInterfaceFilter(Type typeObj, Object criteriaObj)
        {
            if (typeObj.ToString() == criteriaObj.ToString())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sets IsAllowed on every object in place and returns the same list. An object is allowed
        /// when its resolver maps it either to the account itself or to an account that the account
        /// API reports as a subaccount of it. Objects whose Name no resolver lists are denied.
        /// Resolvers are built anew on each call from the configured class names and share one
        /// session.
        /// </summary>
        public static IList<AuthorizationSchemaObject> GetAllowedObjects(IList<AuthorizationSchemaObject> objects, Account account)
        {

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // First we create list of resolvers from configuration file
                List<IObjectResolver> objectResolvers = new List<IObjectResolver>();
                foreach (AuthorizationContainer acontainer in SelmevikBilling.Instance.Authorization.ObjectResolvers)
                {
                    // Type.GetType returns null for an unknown name, and Activator.CreateInstance
                    // then throws, so each configured name must resolve to a type with a public
                    // parameterless constructor. Types that load but don't implement
                    // IObjectResolver are skipped.
                    Type objectResolver = Type.GetType(acontainer.FullClassName);
                    object res = Activator.CreateInstance(objectResolver);
                    IObjectResolver _objectResolver = res as IObjectResolver;
                    if (_objectResolver != null)
                        objectResolvers.Add(_objectResolver);
                }

                using (var accountProxy = new AccountApiProxy())
                {
                    foreach (AuthorizationSchemaObject authorizationObject in objects)
                    {
                        IObjectResolver resolver = null;
                        // If several resolvers list the same name, the last one in configuration
                        // order wins.
                        foreach (IObjectResolver oresolver in objectResolvers)
                            if (oresolver.GetResolvedObjects().Contains(authorizationObject.Name))
                                resolver = oresolver;

                        // If we don't have resolver, the current object is not allowed
                        if (resolver == null)
                        {
                            authorizationObject.IsAllowed = false;
                            continue;
                        }

                        // Attempt to resolve authorization
                        Guid resellerId = resolver.ResolveObjectAuthorization(session, authorizationObject);

                        // If reseller exists then check if account is parent of reseller
                        if (resellerId == account.Id || accountProxy.IsSubaccount(account.Id, resellerId))
                        {
                            authorizationObject.IsAllowed = true;
                        }
                        else // otherwise set authorizationObject.Allowed to false, and continue to next object
                        {
                            authorizationObject.IsAllowed = false;
                            continue;
                        }
                    }
                }

                return objects;
            }
        }

        /// <summary>
        /// Collects the operation attribute from every public member of each configured operation
        /// container type. Names that Type.GetType can't resolve are skipped without error.
        /// </summary>
        public static List<SelmevikBillingOperationAttribute> GetAllOperations()
        {
            List<SelmevikBillingOperationAttribute> result = new List<SelmevikBillingOperationAttribute>();

            foreach (AuthorizationContainer container in SelmevikBilling.Instance.Authorization.OperationContainers)
            {
                Type containerType = Type.GetType(container.FullClassName);
                if (containerType != null)
                {
                    MemberInfo[] minfo = containerType.GetMembers();
                    foreach (MemberInfo mi in minfo)
                    {
                        foreach (object attr in mi.GetCustomAttributes(typeof(SelmevikBillingOperationAttribute), true))
                        {
                            SelmevikBillingOperationAttribute operation = attr as SelmevikBillingOperationAttribute;
                            if (operation != null)
                            {
                                result.Add(operation);
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Object names this class resolves itself when it is listed among the configured
        /// resolvers; GetAllowedObjects matches these strings exactly against
        /// AuthorizationSchemaObject.Name.
        /// </summary>
        public List<string> GetResolvedObjects()
        {
            return new List<string>() { "Selmevik/Billing/Account",
                                        "Selmevik/Billing/Order",
                                        "Selmevik/Billing/Subscription",
                                        "Selmevik/Billing/Invoice",
                                        "Selmevik/Billing/Workflow",
                                        "Selmevik/Billing/PluginConfiguration",
                                        "Selmevik/Billing/PaymentProfile"};
        }

        /// <summary>
        /// Maps an object to the Id of the account that owns it. An Account object is its own
        /// owner; the others are loaded by Id, and their customer, reseller or account field is
        /// returned. A missing row, an unknown name or any exception from the session yields
        /// Guid.Empty.
        /// </summary>
        public Guid ResolveObjectAuthorization(ISession session, AuthorizationSchemaObject authorizationObject)
        {
            try
            {
                switch (authorizationObject.Name)
                {
                    case "Selmevik/Billing/Account":
                        return authorizationObject.Id;

                    case "Selmevik/Billing/Order":
                        OrderData order = session.Get<OrderData>(authorizationObject.Id);
                        return order == null ? Guid.Empty : order.CustomerId;

                    case "Selmevik/Billing/Subscription":
                        SubscriptionData subscription = session.Get<SubscriptionData>(authorizationObject.Id);
                        return subscription == null ? Guid.Empty : subscription.CustomerId;

                    case "Selmevik/Billing/Invoice":
                        InvoiceData invoice = session.Get<InvoiceData>(authorizationObject.Id);
                        return invoice == null ? Guid.Empty : invoice.CustomerId;

                    case "Selmevik/Billing/Workflow":
                        WorkflowAccountItemMapData workflow = session.Get<WorkflowAccountItemMapData>(authorizationObject.Id);
                        return workflow == null ? Guid.Empty : workflow.Account;

                    case "Selmevik/Billing/PluginConfiguration":
                        PluginConfigurationData pluginConfiguration = session.Get<PluginConfigurationData>(authorizationObject.Id);
                        return pluginConfiguration == null ? Guid.Empty : pluginConfiguration.Reseller;

                    case "Selmevik/Billing/PaymentProfile":
                        PaymentProfileData paymentProfile = session.Get<PaymentProfileData>(authorizationObject.Id);
                        return paymentProfile == null ? Guid.Empty : paymentProfile.AccountId;

                    default:
                        return Guid.Empty;
                }
            }
            catch (Exception)
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Reports which of four fixed roles the principal holds, in a fixed order; any other role
        /// is left out.
        /// </summary>
        public static string[] GetAccountRoles()
        {

            List<string> roles = new List<string>();
            if (Thread.CurrentPrincipal.IsInRole("AccountOwner"))
                roles.Add("AccountOwner");
            if (Thread.CurrentPrincipal.IsInRole("AccountUser"))
                roles.Add("AccountUser");
            if (Thread.CurrentPrincipal.IsInRole("Administrators"))
                roles.Add("Administrators");
            if (Thread.CurrentPrincipal.IsInRole("Reseller"))
                roles.Add("Reseller");

            return roles.ToArray();
        }

        /// <summary>
        /// Decides one operation for the current principal. With OnlyRoleBasedAuthorization set,
        /// only the default roles count, and an empty role list admits everyone. Otherwise the
        /// account's database role rows for this operation are added, and failing a role match, any
        /// login row for the account and operation also admits. In both modes every object must
        /// then be allowed by GetAllowedObjects; an empty object list passes.
        /// </summary>
        protected static bool CheckAuthorization(string[] defaultRoles, string operationPath, IList<AuthorizationSchemaObject> objects)
        {
            /////// STARA IMPLEMENTACIJA
            if (SelmevikBilling.Instance.OnlyRoleBasedAuthorization == true)
            {
                bool roleMatch = false;
                if (defaultRoles.Length == 0)
                {
                    roleMatch = true;
                }
                else
                { 
                    foreach (string userRole in defaultRoles)
                    {
                        if (Thread.CurrentPrincipal.IsInRole(userRole))
                        {
                            roleMatch = true;
                            break;
                        }
                    }
                }

                // Starts true so that an empty object list authorizes; the loop stops at the first
                // object that isn't allowed and keeps that false.
                bool authorized = true;
                if (roleMatch)
                {
                    Account account = GetAccount();
                    IList<AuthorizationSchemaObject> resolObjects = GetAllowedObjects(objects, account);
                    foreach (AuthorizationSchemaObject schemaObject in resolObjects)
                    {
                        if ((authorized = schemaObject.IsAllowed) == false)
                            break; // Stop the loop
                    }
                }

                if (roleMatch)
                    return authorized;
                return false;
            }
            /////// END STARA IMPLEMENTACIJA

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                ClaimsIdentity identity = Thread.CurrentPrincipal.Identity as ClaimsIdentity;
                if (identity == null)
                    throw new Exception("Identity is not of type ClaimsIdentity!");

                // Unlike the role-only branch, a missing account is rejected here before any role
                // check.
                Account account = GetAccount();
                if (account == null)
                {
                    throw new UnauthorizedAccessException("There is no assigned account for logged in user.");
                }

                List<string> authorizationRoles = new List<string>();
                // In this mode an empty defaultRoles list gives no match by itself; only database
                // role rows or a login row can then admit.
                foreach (string defaultRole in defaultRoles)
                {
                    authorizationRoles.Add(defaultRole);
                }

                IList<AuthorizationSchemaRoleData> roles = session.CreateQuery("FROM AuthorizationSchemaRoleData ad WHERE ad.Account = :accountId AND ad.Operation = :operation").
                                            SetParameter<Guid>("accountId", account.Id)
                                            .SetParameter<String>("operation", operationPath)
                                             .List<AuthorizationSchemaRoleData>();

                // Database roles are merged in without duplicates.
                foreach (AuthorizationSchemaRoleData dataRole in roles)
                {
                    if (!authorizationRoles.Contains(dataRole.Role))
                        authorizationRoles.Add(dataRole.Role);
                }

                bool roleMatch = false;
                foreach (string userRole in authorizationRoles)
                {
                    if (Thread.CurrentPrincipal.IsInRole(userRole))
                    {
                        roleMatch = true;
                        break;
                    }
                }

                bool loginMatch = false;
                if (!roleMatch)
                {
                            // Consulted only when no role matched. loginMatch depends solely on
                            // whether at least one row exists for the account and operation; the
                            // contents of the rows are not read.
                            IList<AuthorizationSchemaLoginData> logins = session.CreateQuery("FROM AuthorizationSchemaLoginData ad WHERE ad.Account = :accountId AND ad.Operation = :operation").
                                            SetParameter<Guid>("accountId", account.Id)
                                            .SetParameter<String>("operation", operationPath)
                                             .List<AuthorizationSchemaLoginData>();
                            if (logins.Count > 0)
                            {
                                loginMatch = true;
                            }
                }


                if (!roleMatch && !loginMatch)
                    return false;

                // Flags are cleared before resolution, so an object ends up allowed only if
                // GetAllowedObjects sets it true.
                foreach (AuthorizationSchemaObject authorizationObj in objects)
                    authorizationObj.IsAllowed = false;

                IList<AuthorizationSchemaObject> resolvedObjects = GetAllowedObjects(objects, account);
                foreach (AuthorizationSchemaObject schemaObject in resolvedObjects)
                {
                    if (schemaObject.IsAllowed == false)
                    {
                        return false;
                    }
                }

                return true;
            }
        }
    }
}
