using System;
using System.Collections.Generic;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// This static class is used to store the popup field level presentation preference for billing fields and other fields.
    /// This value is used on popup side actions, ofr example, Searching fields.
    /// This value is updated threough out the cache rebuild action time based on the display preference set in the branding screen
    /// </summary>
    public static class FieldDisplayPref
    {
        /// <summary>
        /// cleans all the stored field values.
        /// </summary>
        public static void CleanBillingFileds()
        {
            // Only the billing field preferences are cleared; the general field preferences
            // survive a clean.
            _BillingFields.Clear();
        }

        /// <summary>
        /// Add a billing field to the dictionary with its display preference value
        /// </summary>
        /// <param name="id">unique id as field id from DB</param>
        /// <param name="option">Display option i.e. Number, Name.. etc</param>
        public static void AddBillingFiledPref(Guid id, DisplayOption option)
        {
            // Adding the same id again overwrites it instead of throwing, so a rebuild can replay
            // preferences.
            if (_BillingFields.ContainsKey(id))
            {
                _BillingFields[id] = option;
            }
            else
            {
                _BillingFields.Add(id, option);
            }
        }

        /// <summary>
        /// Add the generic field to the dictionary with its display preference value
        /// </summary>
        /// <param name="type">field type i.e. department, client etc</param>
        /// <param name="option">Display option i.e. Number, Name.. etc</param>
        public static void AddGeneralField(FieldType type, DisplayOption option)
        {
            // Last write wins per field type, as with billing fields.
            if (_OtherFields.ContainsKey(type))
            {
                _OtherFields[type] = option;
            }
            else
            {
                _OtherFields.Add(type, option);
            }
        }

        /// <summary>
        /// Gets the Display option for the billing field
        /// </summary>
        /// <param name="id">unique id as field id from DB</param>
        /// <returns>Display option</returns>
        public static DisplayOption GetDOForBillingField(Guid? id)
        {
            // Number is the fallback for a null id and for any id that has never been registered.
            DisplayOption _DO = DisplayOption.Number;
            if (!id.HasValue)
            {
                return _DO;
            }
            // Guid.Parse(id.ToString()) round-trips the Guid through text and yields the same
            // value as id.Value.
            if (_BillingFields.ContainsKey(Guid.Parse(id.ToString())))
            {
                _DO = _BillingFields[Guid.Parse(id.ToString())];
            }

            return _DO;
        }

        /// <summary>
        /// Returns Number when no preference is stored for the type.
        /// </summary>
        public static DisplayOption GetDOForGenricFiled(FieldType type)
        {
            DisplayOption _DO = DisplayOption.Number;
            if (_OtherFields.ContainsKey(type))
            {
                _DO = _OtherFields[type];
            }

            return _DO;
        }

        #region Private Members

        /// <summary>
        /// Static dictionaries are shared by every caller in the process and have no locking.
        /// </summary>
        private static Dictionary<Guid, DisplayOption> _BillingFields = new Dictionary<Guid, DisplayOption>();
        private static Dictionary<FieldType, DisplayOption> _OtherFields = new Dictionary<FieldType, DisplayOption>();
        #endregion
    }
}
