/*
 * Immutable record of one feature licence (type, expiry date and version), with a shared Empty
 * instance whose IsEmpty flag marks that no licence is present.
 */
using System;
using System.Runtime.InteropServices;

using Dalmevel.Core;

namespace Dalmevel.Utilities
{
    [ComVisible(false)]
    public class FeatureLicenseDetails
    {
        /// <summary>
        /// Builds the Empty sentinel with a MinValue expiry, version 0 and a type cast from -1;
        /// callers should test IsEmpty rather than these values.
        /// </summary>
        private FeatureLicenseDetails()
        {
            ExpiryDate = DateTime.MinValue;
            Version = 0;
            Type = (FeatureType)(-1);
            IsEmpty = true;
        }

        public FeatureLicenseDetails(FeatureType type, DateTime expireDate, int version)
        {
            Type = type;
            ExpiryDate = expireDate;
            Version = version;
            IsEmpty = false;
        }
        public static FeatureLicenseDetails Empty = new FeatureLicenseDetails();

        public readonly DateTime ExpiryDate;
        public readonly int Version;
        public readonly FeatureType Type;


        public readonly bool IsEmpty;
    }
}
