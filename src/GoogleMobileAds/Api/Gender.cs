using System;

namespace GoogleMobileAds.Api
{
    // Enum representing user gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so it is the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
