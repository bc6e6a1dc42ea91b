/*
 * Describes data bound to a machine context and a validity window, with default interface methods
 * that test the window against UTC time; absent bounds never restrict validity.
 */
using System;
using System.Collections.Generic;

namespace Unity.Licensing.EntitlementResolver
{
    public interface IContextBoundData
    {
        string Identifier { get; }
        IEnumerable<KeyValuePair<string, string>> RequiredContext { get; }
        DateTime? ValidFrom { get; }
        DateTime? ValidTo { get; }
        DateTime? UpdateDate { get; }

        /// <summary>
        /// Bounds are inclusive: with ValidTo equal to utcTime the data is still valid. Non-UTC
        /// input throws.
        /// </summary>
        public bool IsValidAt(DateTime utcTime)
        {
            if (utcTime.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("Time parameter must explicitly be in UTC.", nameof(utcTime));
            }

            if ((!ValidFrom.HasValue || ValidFrom.Value <= utcTime) && (!ValidTo.HasValue || ValidTo.Value >= utcTime))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check expiration for subscription
        /// </summary>
        public bool IsEndDateExpired()
        {
            // Only a ValidTo strictly earlier than now counts as expired.
            return ValidTo.HasValue && ValidTo.Value < DateTime.UtcNow;
        }

        /// <summary>
        /// Check expiration for UpdateDate 
        /// </summary>
        public bool IsUpdateDateExpired()
        {
            return UpdateDate.HasValue && UpdateDate.Value < DateTime.UtcNow;
        }
    }
}
