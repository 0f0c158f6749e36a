/*
 * Describes one search condition in serializable form and turns it into an NHibernate criterion
 * for a given property. ApplyRestriction picks the criterion from the Operation string. For And
 * and Or it reads a dictionary of nested restrictions from Value and calls ApplyRestriction on
 * each, so conditions can nest to any depth.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using NHibernate.Criterion;

    [DataContract]
    public class SearchRestriction
    {
        [DataMember]
        public string Restriction { get; set; }

        [DataMember]
        public object Value { get; set; }

        /// <summary>
        /// Values feeds the In, NotIn and Between operations; Between reads its first two elements
        /// as the lower and upper bound.
        /// </summary>
        [DataMember]
        public object[] Values { get; set; }

        [DataMember]
        public string Operation { get; set; }

        [DataMember]
        public string AliasKey { get; set; }

        [DataMember]
        public string AliasValue { get; set; }

        /// <summary>
        /// The property name comes from the caller for simple operations and from the dictionary
        /// key for nested ones; an Operation not matched below throws an ArgumentException that
        /// names Restriction rather than Operation.
        /// </summary>
        public AbstractCriterion ApplyRestriction(string propertyName)
        {
            switch (this.Operation)
            {
                case "Eq":
                    return Restrictions.Eq(propertyName, this.Value);
                case "NotEq":
                    return Restrictions.Not(Restrictions.Eq(propertyName, this.Value));
                case "NotNull":
                    return Restrictions.IsNotNull(propertyName);
                case "IsNull":
                    return Restrictions.IsNull(propertyName);
                // Combines IsNull with IsNotNull on the same property, a condition no row can
                // meet, so the search matches nothing.
                case "None":
                    return Restrictions.And(Restrictions.IsNull(propertyName), Restrictions.IsNotNull(propertyName));
                // MatchMode.Start makes this a prefix match: a Value of "ab" matches "abc" but not
                // "cab". Value must be a string or the cast throws.
                case "Like":
                    return Restrictions.Like(propertyName, (string)this.Value, MatchMode.Start);
                case "InsensitiveLike":
                    return Restrictions.InsensitiveLike(propertyName, (string)this.Value, MatchMode.Start);
                case "InsensitiveLikeAnywhere":
                    return Restrictions.InsensitiveLike(
                        propertyName,
                        (string)this.Value,
                        MatchMode.Anywhere);
                case "In":
                    return Restrictions.In(propertyName, this.Values);
                case "NotIn":
                    return Restrictions.Not(Restrictions.In(propertyName, this.Values));
                case "Between":
                    {
                        // With two DateTime bounds the upper one is moved to one millisecond
                        // before the following day, so an end of midnight becomes 23:59:59.999
                        // that same day and rows later on the end day still match.
                        if (this.Values[0].GetType() == typeof(DateTime) && this.Values[1].GetType() == typeof(DateTime))
                        {
                            var endDate = (DateTime)this.Values[1];
                            endDate = endDate.AddDays(1.0).AddMilliseconds(-1);
                            return Restrictions.Between(propertyName, this.Values[0], endDate);
                        }
                        else
                        {
                            return Restrictions.Between(propertyName, this.Values[0], this.Values[1]);
                        }
                    }
                case "LessThan":
                    return Restrictions.Lt(propertyName, this.Value);
                case "LessOrEqual":
                    return Restrictions.Le(propertyName, this.Value);
                case "GreaterThan":
                    return Restrictions.Gt(propertyName, this.Value);
                case "GreaterOrEqual":
                    return Restrictions.Ge(propertyName, this.Value);
                case "And":
                    {
                        // Value must hold a Dictionary that maps property names to nested
                        // restrictions; the keys are copied to an array so they can be walked by
                        // index in dictionary order.
                        var restrictionList = this.Value as Dictionary<string, SearchRestriction>;
                        var tempKeys = new string[restrictionList.Keys.Count];
                        restrictionList.Keys.CopyTo(tempKeys, 0);

                        AbstractCriterion toReturn = null;

                        // Folds from the back: keys k0, k1, k2 give And(k0, And(k1, k2)). With
                        // fewer than two keys the loop never runs and null is returned.
                        for (int i = tempKeys.Length - 2; i >= 0; i--)
                        {
                            if (i == tempKeys.Length - 2)
                            {
                                toReturn = Restrictions.And(
                                    restrictionList[tempKeys[i]].ApplyRestriction(tempKeys[i]),
                                    restrictionList[tempKeys[i + 1]].ApplyRestriction(tempKeys[i + 1]));
                            }
                            else
                            {
                                toReturn = Restrictions.And(restrictionList[tempKeys[i]].ApplyRestriction(tempKeys[i]), toReturn);
                            }
                        }

                        return toReturn;
                    }

                // Built the same way as And with Or in its place: keys k0, k1, k2 give Or(k0,
                // Or(k1, k2)), and fewer than two keys give null.
                case "Or":
                    var orRestrictionList = this.Value as Dictionary<string, SearchRestriction>;
                    var orTempKeys = new string[orRestrictionList.Keys.Count];
                    orRestrictionList.Keys.CopyTo(orTempKeys, 0);
                    AbstractCriterion orToReturn = null;

                    for (int i = orTempKeys.Length - 2; i >= 0; i--)
                    {
                        if (i == orTempKeys.Length - 2)
                        {
                            orToReturn = Restrictions.Or(
                                orRestrictionList[orTempKeys[i]].ApplyRestriction(orTempKeys[i]),
                                orRestrictionList[orTempKeys[i + 1]].ApplyRestriction(orTempKeys[i + 1]));
                        }
                        else
                        {
                            orToReturn = Restrictions.Or(
                                orRestrictionList[orTempKeys[i]].ApplyRestriction(orTempKeys[i]),
                                orToReturn);
                        }
                    }

                    return orToReturn;
                default:
                    throw new ArgumentException(string.Format("Can not apply restriction {0}", this.Restriction));
            }
        }
    }
}
