namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using Selmevik.Billing.Core.DataLayer;
    using Selmevik.Billing.Core.DataLayer.Entities;
    using System;
    using System.Runtime.Serialization;

    #region Data contracts

    /// <summary>
    /// Contains all holiday information.
    /// </summary>
    [DataContract]
    public class Holiday
    {
        #region Properties

        /// <summary>
        /// Sets the Holiday Id
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Sets the Holiday name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Sets the holiday start date.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Sets the holiday end date.
        /// </summary>
        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Sets the day which should be excluded from date calculations.
        /// </summary>
        [DataMember]
        public DayOfWeek? ExcludeDay { get; set; }

        /// <summary>
        /// Sets if the holiday recurring or not.
        /// </summary>
        [DataMember]
        public bool Recurring { get; set; }

        #endregion Properties

        /// <summary>
        /// Gets or sets the DataObject for holiday.
        /// </summary>
        public HolidayData DataObject
        {
            // Creates a new HolidayData on every call; ExcludeDay goes through int?, so null stays
            // null.
            get
            {
                HolidayData holidyData = new HolidayData();

                holidyData.Id = Id;
                holidyData.Name = Name;
                holidyData.StartDate = StartDate;
                holidyData.EndDate = EndDate;
                holidyData.ExcludeDay = (int?)ExcludeDay;
                holidyData.Recurring = Recurring;

                return holidyData;
            }
            // A null value is ignored. A stored int outside 0 to 6 still casts to DayOfWeek
            // without error.
            set
            {
                if (value == null)
                    return;
                Id = value.Id;
                Name = value.Name;
                StartDate = value.StartDate;
                EndDate = value.EndDate;
                ExcludeDay = (DayOfWeek?)value.ExcludeDay;
                Recurring = value.Recurring;
            }
        }

        /// <summary>
        /// Updates provided data object.
        /// </summary>
        /// <param name="dataObject">Data object</param>
        public void UpdateDataObject(HolidayData dataObject)
        {
            // Writes the same fields as the getter into an existing entity; null is ignored.
            if (dataObject == null)
                return;

            dataObject.Id = Id;
            dataObject.Name = Name;
            dataObject.StartDate = StartDate;
            dataObject.EndDate = EndDate;
            dataObject.ExcludeDay = (int?)ExcludeDay;
            dataObject.Recurring = Recurring;
        }

        /// <summary>
        /// Recalculates start and end date if holiday is recurring.
        /// </summary>
        public void RecalculateDates()
        {
            // Recurring holidays move so the start falls in the current year; both dates shift by
            // the same number of years, keeping month, day and time. A Feb 29 date becomes Feb 28
            // in a year that is not a leap year.
            if (Recurring)
            {
                var yearShift = DateTime.Now.Year - StartDate.Year;
                StartDate = StartDate.AddYears(yearShift);
                EndDate = EndDate.AddYears(yearShift);
            }

            // The end moves one day later for each excluded weekday in the range. Because EndDate
            // grows inside the loop, newly added days are checked too. Example: Fri to Mon with
            // Sunday excluded ends on Tue.
            for (var day = StartDate; day < EndDate; day = day.AddDays(1))
            {
                if (ExcludeDay.HasValue && day.DayOfWeek == ExcludeDay.Value)
                    EndDate = EndDate.AddDays(1);
            }
        }
    }

    #endregion
}
