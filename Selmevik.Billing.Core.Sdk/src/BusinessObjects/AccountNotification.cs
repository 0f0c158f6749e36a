/*
 * Maps an account notification to and from its persisted data object. Only Id, Type, TimeStamp and
 * the account's AccountId are carried across.
 */
using System;
using System.Runtime.Serialization;
using NHibernate;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Common;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
	[DataContract]
	public class AccountNotification : Notification
	{
		[DataMember]
		public AccountDetails Account { get; set; }

		public override NotificationData DataObject
		{
			get
			{
				// Each read builds a new data object, so changes made to it do not reach this
				// notification. UpdateDataObject writes into an existing object instead.
				AccountNotificationData adata = new AccountNotificationData();
				adata.Id = this.Id;
				adata.Type = this.Type;
				adata.TimeStamp = this.TimeStamp;

				adata.Account = this.Account == null ? null : new AccountDetailsData { AccountId = this.Account.AccountId };

				return adata;
			}
			set
			{
				// Null or other data types are ignored. The data's Account must be non-null,
				// because its AccountId is read directly.
				if (value != null && value is AccountNotificationData)
				{
					this.Id = value.Id;
					this.Type = value.Type;
					this.TimeStamp = value.TimeStamp;

					this.Account = new AccountDetails { AccountId = ((AccountNotificationData)value).Account.AccountId };
				}
			}
		}

		public override void UpdateDataObject(NotificationData dataObject)
		{
			if (dataObject != null && dataObject is AccountNotificationData)
			{
				dataObject.Id = this.Id;
				dataObject.Type = this.Type;
				dataObject.TimeStamp = this.TimeStamp;

				((AccountNotificationData)dataObject).Account = this.Account == null ? null : new AccountDetailsData { AccountId = this.Account.AccountId };
			}
		}
	}
}
