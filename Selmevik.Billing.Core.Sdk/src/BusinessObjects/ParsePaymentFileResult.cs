namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Holds infromation about processing of the payment file.
    /// (This is used for exchanging information between different
    /// parser plugin proxies and ParserWorkflow.)
    /// </summary>
    [DataContract]
    public class ParsePaymentFileResult
    {
        /// <summary>
        /// Gets or sets the description message of the parser plugin.
        /// </summary>
        [DataMember]
        public string ParserDescription { get; set; }

        /// <summary>
        /// Gets or sets the processed batch id.
        /// </summary>
        [DataMember]
        public string BatchId { get; set; }

        /// <summary>
        /// Gets or sets the error message returned by the parser.
        /// (Error during parsing of the file, not processing of the specific payment.)
        /// </summary>
        [DataMember]
        public string ParseErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the long error message returned by the parser.
        /// (Error during parsing of the file, not processing of the specific payment.)
        /// </summary>
        [DataMember]
        public string ParserErrorMessageLong { get; set; }

        /// <summary>
        /// Gets or sets the number of processed payments.
        /// (The payments that were processed sucessfully.)
        /// </summary>
        [DataMember]
        public int PaymentsProcessed { get; set; }
    }
}
