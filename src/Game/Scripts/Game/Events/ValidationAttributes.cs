using Common.Query;
using System;
using UnityEngine;
using System.Reflection;
using Common;

namespace Game
{
    /// <summary>
    /// Base class for validators. The Validate method gets called with the property to validate
    /// and the result can be added to the passed in report argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal abstract class EventValidatorAttribute : Attribute
    {
        /// <summary>
        /// Implementations cast the property value to NamedString or NamedInt. A property of any
        /// other type throws InvalidCastException.
        /// </summary>
        public abstract void Validate(ValidationReport report, PropertyInfo property, object instance);

        /// <summary>
        /// When condition is false, adds the message prefixed with the declaring type's name, as in
        /// "&lt;DeclaringType&gt;: &lt;message&gt;".
        /// </summary>
        protected void Validate(ValidationReport report, PropertyInfo property, bool condition, string reportMessage)
        {
            if (!condition)
            {
                report.Add(property.DeclaringType.Name + ": " + reportMessage);
            }
        }
    }

    /// <summary>
    /// This validator attribute specifies that the value must be a valid concern type.
    /// If not we report an error.
    /// </summary>
    internal class ValidConcern : EventValidatorAttribute
    {
        public override void Validate(ValidationReport report, PropertyInfo property, object instance)
        {
            NamedString namedString = (NamedString)property.GetValue(instance, null);
            Assertion.AssertNotNull(namedString);

            // The value is trimmed, and null stays null.
            string name = namedString.Value == null ? null : namedString.Value.Trim();
			ConcernType concern = ConcernType.Convert (name);

			// With UseOtherHolder set, the value comes from another holder and is not checked.
			// Otherwise a null ConcernType counts as invalid.
			bool result = namedString.UseOtherHolder ? true : concern != null;

            Validate(report, property, result, string.Format("The value \"{0}\" specified for {1} is not a valid concern type.", name, property.Name));
        }
    }

    /// <summary>
    /// This validator attribute specifies that the value contained in a District must exist in the game's district data.
    /// If not we report an error.
    /// </summary>
    internal class DistrictMustExist : EventValidatorAttribute
    {
        public override void Validate(ValidationReport report, PropertyInfo property, object instance)
        {
            NamedString namedString = (NamedString)property.GetValue(instance, null);
            Assertion.AssertNotNull(namedString);

            string name = namedString.Value == null ? null : namedString.Value.Trim();

            // Null, empty or whitespace names are reported without querying. UseOtherHolder is not
            // consulted by this validator.
            if (string.IsNullOrEmpty(name))
            {
                Validate(report, property, false, property.Name + " should not be empty");
                return;
            }

            IQueryRequest request = QuerySystem.Start("GetDistrictIslandView");
            request.AddParameter("DistrictId", name);
            DistrictIslandView view = QuerySystem.Complete<DistrictIslandView>(request);

			// A null view means no district has that id.
			Validate(report, property, view != null, string.Format("Can't find district for specified {0} = \"{1}\"", property.Name, name));
		}
    }

    /// <summary>
    /// This validator attribute specifies that a Patron must exist in under one of the loaded districts.
    /// </summary>
    internal class PatronMustExist : EventValidatorAttribute
    {
        /// <summary>
        /// Searches every loaded district and stops at the first match. If no districts are loaded,
        /// an error is reported.
        /// </summary>
        public override void Validate(ValidationReport report, PropertyInfo property, object instance)
        {
            NamedString namedString = (NamedString)property.GetValue(instance, null);
            Assertion.AssertNotNull(namedString);

            string name = namedString.Value == null ? null : namedString.Value.Trim();

            // Like DistrictMustExist, this ignores UseOtherHolder.
            if (string.IsNullOrEmpty(name))
            {
                Validate(report, property, false, property.Name + " should not be empty");
                return;
            }
            
            DistrictIslandView[] views = QuerySystem.Query<DistrictIslandView[]>("GetAllDistrictViews");

            for(int i = 0; i < views.Length; ++i)
            {
                DistrictViewModel district = views[i].District;
                PatronViewModel patron = district.FindPatronByName(name);

                if(patron != null)
                {
                    return;
                }
            }

            Validate(report, property, false, string.Format("Patron \"{0}\" specified for {1} can't be found.", name, property.Name));
        }
    }


    /// <summary>
    /// Reports an error if the value is zero, unless another holder is used.
    /// </summary>
    internal class NotZero : EventValidatorAttribute
    {
        public override void Validate(ValidationReport report, PropertyInfo property, object instance)
        {
            NamedInt namedInt = (NamedInt)property.GetValue(instance, null);
            Assertion.AssertNotNull(namedInt);

            // Negative values pass. Only exactly zero is reported.
            bool result = namedInt.UseOtherHolder ? true : namedInt.Value != 0;

            Validate(report, property, result, property.Name + " can't be zero.");
        }
    }

    /// <summary>
    /// Reports an error if the value is empty, unless another holder is used.
    /// </summary>
    internal class NotEmptyString : EventValidatorAttribute
    {
        public override void Validate(ValidationReport report, PropertyInfo property, object instance)
        {
            NamedString namedString = (NamedString)property.GetValue(instance, null);
            Assertion.AssertNotNull(namedString);

           	string value = namedString.Value == null ? null : namedString.Value.Trim();
          
			// Because the value is trimmed, whitespace-only values count as empty.
			bool result = namedString.UseOtherHolder ? true : !string.IsNullOrEmpty(value);

            Validate(report, property, result, property.Name + " should not be empty");
        }
    }

    /// <summary>
    /// Reports an error if the value is not greater than zero, unless another holder is used.
    /// </summary>
    internal class GreaterThanZero : EventValidatorAttribute
    {
        public override void Validate(ValidationReport report, PropertyInfo property, object instance)
        {
            NamedInt namedInt = (NamedInt)property.GetValue(instance, null);
            Assertion.AssertNotNull(namedInt);
            // Both zero and negative values are reported.
            bool result = namedInt.UseOtherHolder ? true : namedInt.Value > 0;

            Validate(report, property, result, property.Name + " should be greater than zero.");
        }
    }
}
