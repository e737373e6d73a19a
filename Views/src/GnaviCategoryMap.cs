/*
 * Declares two enums whose members carry Japanese display labels, which EnumDisplayNameConverter
 * uses for display: SiteGenre for business categories and SiteInfoRank for a four-level mark
 * rating.
 */
using System.ComponentModel;
using CommonTypes;
using System.Diagnostics.CodeAnalysis;

namespace Views
{
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    internal enum SiteGenre
    {
        [EnumDisplayName("全業種")]
        general = 0,
        [EnumDisplayName("中古車販売店")]
        usedCarSale = 1,
        [EnumDisplayName("美容系")]
        beauty = 2,
        [EnumDisplayName("飲食店")]
        restaurant = 3,
        [EnumDisplayName("ECサイト")]
        ecSite = 4,
        [EnumDisplayName("不動産系")]
        estate = 5,
        [EnumDisplayName("資格スクール")]
        licenseSchool = 6,
        [EnumDisplayName("宿泊施設")]
        lodging = 7,
        [EnumDisplayName("求人情報")]
        jobInfo = 8
    }

    [TypeConverter(typeof(EnumDisplayNameConverter))]
    internal enum SiteInfoRank
    {
        /// <summary>
        /// Values run from best at 0 to worst at 3.
        /// </summary>
        [EnumDisplayName("◎")]
        excellent = 0,
        [EnumDisplayName("○")]
        good = 1,
        [EnumDisplayName("△")]
        soso = 2,
        [EnumDisplayName("×")]
        bad = 3
    }
}
