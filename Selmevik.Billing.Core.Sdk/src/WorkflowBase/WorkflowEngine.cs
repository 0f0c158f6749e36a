/*
 * Loads workflow definitions from XOML files, with optional rules files, into one shared Windows
 * Workflow Foundation runtime, and looks up which workflow an account is mapped to. Before a
 * definition loads, each custom action class named for it is registered on the runtime as a data
 * exchange service, and its assembly is added to the runtime's type provider. Definition paths are
 * built from the workflow's locator under a Workflows folder and, when RootDirectory is set,
 * resolved against that directory.
 */
using System;
using System.Text;
using System.IO;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using System.Workflow.ComponentModel.Compiler;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer;
using NHibernate;

namespace Selmevik.Billing.Core.Sdk.WorkflowBase
{
    public class WorkflowEngine
    {
        private WorkflowEngine()
        {
            WorkflowRuntime = new WorkflowRuntime();
        }

		/// <summary>
		/// The static initializer creates the instance eagerly, so the runtime exists before any
		/// caller reads Instance and all callers share it.
		/// </summary>
		private static readonly WorkflowEngine instance = new WorkflowEngine();
		public static WorkflowEngine Instance { get { return WorkflowEngine.instance; } }

        private const string WorkflowDirectory = "Workflows\\";

        /// <summary>
        /// When this is null, definition paths stay relative and resolve against the process's
        /// current directory.
        /// </summary>
        public string RootDirectory { get; set; }
        /// <summary>
        /// The shared runtime, created with the singleton; CreateWorkflow starts it on first use.
        /// </summary>
        public WorkflowRuntime WorkflowRuntime { get; private set; }


        public WorkflowInstance InitWorkflow(WorkflowData workflowData, Dictionary<string, object> workflowParameters)
        {
			// For a locator of Invoice, the files are Workflows\Invoice\Definition.xoml and
			// Workflows\Invoice\Definition.rules.
			string path = string.Format("{0}{1}\\", WorkflowEngine.WorkflowDirectory, workflowData.Locator); 
			string xamlPath = path + "Definition.xoml";
			string rulesPath = path + "Definition.rules";

            // Several class names are joined with '|'; for example, "A.X, A|B.Y, B" gives two
            // names. Empty segments are dropped, and a null CustomActionFullClassName throws here.
            String[] customActionsFullClassNames = workflowData.CustomActionFullClassName.Split(new []{'|'}, StringSplitOptions.RemoveEmptyEntries);
            return InitWorkflow(xamlPath, rulesPath, customActionsFullClassNames, workflowParameters);
        }

        public WorkflowInstance InitWorkflow(string workflowXamlDefinitionFilePath, string rulesDefinitionFilePath, String[] customActionsFullClassNames, Dictionary<string, object> workflowParameters)
        {
            try
            {
                // Registration runs before the files are checked, so services added here stay on
                // the runtime even if loading then fails. Whitespace-only names, which
                // RemoveEmptyEntries keeps, are skipped.
                foreach (String customActionFullClassName in customActionsFullClassNames)
                {
                    if (customActionFullClassName.Trim().Length > 0)
                        RegisterCustomActions(customActionFullClassName);
                }

                WorkflowInstance workflowInstance;

                if (this.RootDirectory != null)
                {
                    // Path.Combine returns the second path unchanged when it is rooted, so
                    // absolute paths ignore RootDirectory.
                    workflowXamlDefinitionFilePath = Path.Combine(this.RootDirectory, workflowXamlDefinitionFilePath);

                    rulesDefinitionFilePath = Path.Combine(this.RootDirectory, rulesDefinitionFilePath); 
                }

                if (!File.Exists(workflowXamlDefinitionFilePath))
                    throw new Exception(string.Format("Workflow definition file {0} doesn't exist.", workflowXamlDefinitionFilePath));


                using (XmlReader xomlReader = XmlReader.Create(workflowXamlDefinitionFilePath))
                {
                    // A missing rules file is allowed and null is passed in its place, while a
                    // missing XOML file is an error; both readers are disposed once CreateWorkflow
                    // returns.
                    if (File.Exists(rulesDefinitionFilePath))
                    {
                        using (XmlReader rulesReader = XmlReader.Create(rulesDefinitionFilePath))
                        {
                            workflowInstance = WorkflowRuntime.CreateWorkflow(xomlReader, rulesReader, workflowParameters);
                        }
                    }
                    else
                    {
                        workflowInstance = WorkflowRuntime.CreateWorkflow(xomlReader, null, workflowParameters);
                    }
                }

                return workflowInstance;
            }
            catch (WorkflowValidationFailedException exception)
            {
                StringBuilder exceptionMessage = new StringBuilder("Exception occured while initializing custom workflow. Errors are:");

                // The validation errors are joined into one message of number-and-text pairs and
                // thrown as a new Exception with the original as inner exception; other exceptions
                // propagate unchanged.
                foreach (ValidationError error in exception.Errors)
                {
                    exceptionMessage.Append(string.Format("{0} - {1}", error.ErrorNumber, error.ErrorText));
                }
                throw new Exception(exceptionMessage.ToString(), exception);
            }
        }

        public BusinessObjects.WorkflowAccountItemMap GetWorkflowMapByAccount(Guid accountId, String workflowType)
        {
            WorkflowAccountItemMapData itemMapData = GetWorkflowMapDataByAccount(accountId, workflowType);
            if (itemMapData == null)
                return null;

            return new BusinessObjects.WorkflowAccountItemMap { DataObject = itemMapData };
        }

        public WorkflowAccountItemMapData GetWorkflowMapDataByAccount(Guid accountId, String workflowType)
        {
            // An empty account id returns null without opening a session.
            if (accountId == Guid.Empty)
                return null;

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                IList<WorkflowAccountItemMapData> maps = session.CreateQuery("FROM WorkflowAccountItemMapData wfm " +
                                                                                                            "WHERE wfm.Workflow.Type.Value = :type and " +
                                                                                                            "wfm.Account = :accountId")
                                                                                        .SetParameter<string>("type", workflowType)
                                                                                        .SetParameter<Guid>("accountId", accountId)
                                                                                        .List<WorkflowAccountItemMapData>();
                if (maps.Count == 0)
                    return null;

                // When several maps match the same account and type, the first row returned wins;
                // the query sets no ordering, so this code does not fix which row that is.
                return maps.First();
            }
        }

        #region Private Methods
        private void RegisterCustomActions(String customActionFullClassName)
        {
            // An unresolvable name gives a null type, and the next line then throws
            // NullReferenceException.
            Type customActionType = Type.GetType(customActionFullClassName);

            // GetConstructors sees only public instance constructors, so the type needs a public
            // parameterless one for Activator.CreateInstance below.
            IEnumerable<ConstructorInfo> constructors = customActionType.GetConstructors().Where(c => c.GetParameters().Count() == 0);

            if (constructors.Count() == 0)
                throw new Exception("Provided type for custom actions does not contain parameterless constructor.");
            
            // The data exchange service is created and added once, then reused by later
            // registrations.
            ExternalDataExchangeService externalDataExchangeService = this.WorkflowRuntime.GetService<ExternalDataExchangeService>();
            
            if (externalDataExchangeService == null)
            {
                externalDataExchangeService = new ExternalDataExchangeService();
                this.WorkflowRuntime.AddService(externalDataExchangeService);
            }

            // At most one instance per custom action type is added, so registering the same class
            // again adds nothing.
            if (externalDataExchangeService.GetService(customActionType) == null)
            {
                Object instance = Activator.CreateInstance(customActionType);
                externalDataExchangeService.AddService(instance);
            }

            TypeProvider typeProvider;
            System.Collections.ObjectModel.ReadOnlyCollection<TypeProvider> typeProviders = this.WorkflowRuntime.GetAllServices<TypeProvider>();

            // The first registered type provider is reused; otherwise a new one is created and
            // added so that later calls find it.
            if (typeProviders.Count > 0)
            {
                typeProvider = typeProviders[0];
            }
            else
            {
                typeProvider = new TypeProvider(this.WorkflowRuntime);
                this.WorkflowRuntime.AddService(typeProvider);
            }

            // Adding the assembly lets XOML that refers to the custom action's types resolve them;
            // each assembly is added at most once.
            if (!typeProvider.ReferencedAssemblies.Contains(customActionType.Assembly))
                typeProvider.AddAssembly(customActionType.Assembly);
        }
        #endregion
    }
}
