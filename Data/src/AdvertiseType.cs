namespace Data
{
    /// <summary>
    /// Kinds of advertising space a listing shows, as passed to CompanyInfo.addAdvertiseSpace.
    /// </summary>
    public static class AdvertiseType
    {
        public const int WHITE_WITH_1LOGOS = 1;
        public const int WHITE_WITH_2LOGOS = 2;
        public const int WHITE_WITH_3LOGOS = 3;
        public const int WHITE_WITH_NEW_LOGOS = 4;
        public const int WHITE_WITH_NEW_BLUE_LOGOS = 5;
        public const int WHITE_WITH_NEW_RED_LOGOS = 6;
    }
}
