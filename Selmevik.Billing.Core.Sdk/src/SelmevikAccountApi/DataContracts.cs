/*
 * Holds the data contracts through which account records travel: accounts, addresses, countries,
 * languages, users, logins, version info and fault details. Each class is a plain holder of
 * private backing fields, with public DataMember properties that only read and write those fields,
 * and DataContractSerializer matches XML elements to them by property name. Every class implements
 * IExtensibleDataObject, so elements it has no member for are kept in ExtensionData and written
 * back on the next send. The classes are partial, so members can be added in another declaration
 * of the same class.
 */
namespace Selmevik.Billing.Core.Sdk.SelmevikAccountApi {
    
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Account", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class Account : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Marked NonSerialized, so binary serialization of this [Serializable] class skips it.
        /// Unknown elements therefore survive a DataContractSerializer round trip through
        /// ExtensionData, but they are lost when an Account is copied with a binary formatter.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a binary stream that lacks this field still load, leaving the default
        /// value. For a Guid that default is Guid.Empty. The same value results when the data
        /// contract element is absent, because the DataMember is not marked required.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        /// <summary>
        /// Guid.Empty here reads the same whether the service sent an empty id or sent none at all.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ParentAccountIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DefaultLanguageIdField;
        
        /// <summary>
        /// String fields stay null when their element is missing, so a null value and an empty one
        /// come from different payloads. Code that concatenates or compares these values has to
        /// allow for null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNameField;
        
        /// <summary>
        /// State and Type travel as free strings, so whatever text the service sends is accepted
        /// here without being checked against a fixed list of values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        /// <summary>
        /// The three address fields hold only ids, not AccountAddress objects. Reading the actual
        /// address therefore means looking it up by one of these ids.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid MainAddressIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid BillingAddressIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ShippingAddressIdField;
        
        /// <summary>
        /// On reading, DataContractSerializer puts every element that has no matching DataMember
        /// into this object, and on writing it emits those elements again. A record carrying
        /// elements this class lacks therefore keeps them when it is sent back. Browsable(false)
        /// hides the property from designer property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// No DataMember sets a Name or Order, so each element is named after its property and the
        /// members are written in alphabetical order. Renaming a property changes the XML contract,
        /// and it then no longer matches what the service sends. The accessors only read and write
        /// the backing field, with no checks.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentAccountId {
            get {
                return this.ParentAccountIdField;
            }
            set {
                this.ParentAccountIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DefaultLanguageId {
            get {
                return this.DefaultLanguageIdField;
            }
            set {
                this.DefaultLanguageIdField = value;
            }
        }
        
        /// <summary>
        /// Name is separate from FirstName, LastName and CompanyName. Nothing in this class derives
        /// one of them from the others, so each is filled only from its own element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                this.CompanyNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MainAddressId {
            get {
                return this.MainAddressIdField;
            }
            set {
                this.MainAddressIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid BillingAddressId {
            get {
                return this.BillingAddressIdField;
            }
            set {
                this.BillingAddressIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ShippingAddressId {
            get {
                return this.ShippingAddressIdField;
            }
            set {
                this.ShippingAddressIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AccountAddress", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class AccountAddress : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// As in Account, an address's extension data is kept only for DataContractSerializer and
        /// is skipped by binary serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        /// <summary>
        /// Address and Address2 are two separate lines. None of the string fields here is trimmed,
        /// split or validated.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Address2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityField;
        
        /// <summary>
        /// Zip is a string, so leading zeros and letters in postal codes are kept exactly as sent.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNameField;
        
        /// <summary>
        /// CompanyNumber is likewise kept as plain text, with no format check.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        /// <summary>
        /// Country is a nested Country contract rather than an id, so it is deserialized as a full
        /// object. It is null when the element is absent, and reading Country.Code or Country.Name
        /// without a null check then throws a NullReferenceException.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Country CountryField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2 {
            get {
                return this.Address2Field;
            }
            set {
                this.Address2Field = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip {
            get {
                return this.ZipField;
            }
            set {
                this.ZipField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                this.CompanyNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyNumber {
            get {
                return this.CompanyNumberField;
            }
            set {
                this.CompanyNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        /// <summary>
        /// Setting Country stores the reference itself, so this address and any other holder of
        /// that Country instance share one object. A change made through either is seen by both.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Country Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Country", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class Country : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Country's extension data works the same way as in Account and AccountAddress.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        /// <summary>
        /// Code is kept as sent. Nothing here ties it to a list of country codes or checks its
        /// length.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        /// <summary>
        /// Tag is one more free string; this class does not interpret it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TagField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Language", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class Language : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Language has the same Id, Code and Name shape as Country but no Tag. The two are
        /// distinct contracts and do not convert into each other.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        /// <summary>
        /// Like Country.Code, this Code is stored unchecked.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SelmevikUser", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class SelmevikUser : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// SelmevikUser declares no data members, so every element the service sends for a user
        /// ends up in ExtensionData. That data survives being passed back to the service, but none
        /// of it can be read through a property. A SelmevikUser built in code serializes as an
        /// empty element.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// ExtensionDataObject exposes no public members, so this property is useful only to the
        /// serializer and gives no access to the user's fields.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Login", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class Login : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Login has the same shape as SelmevikUser: all of its content, if any, lives only in
        /// ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UsersAccounts", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class UsersAccounts : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// UsersAccounts likewise keeps its whole payload in ExtensionData and has no readable
        /// members.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="VersionInfo", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class VersionInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// VersionInfo likewise keeps its whole payload in ExtensionData and has no readable
        /// members.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
    [global::System.SerializableAttribute()]
    public partial class FaultInformation : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// FaultInformation has one readable member, Message. Any other fault detail the service
        /// adds is held in ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Message is null when the fault carries no message element, so code that logs or shows it
        /// has to allow for null. The accessor returns the stored reference unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }
}
