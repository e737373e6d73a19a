/*
 * Registry value names shared by the activation classes for the trial marker, trial user name and
 * last start-up date.
 */
using System;

namespace Activation
{
    public class AppDefinesConst
    {
        public const String kTrialActivationKey = "TrialActivation";
        public const String kTrialUserName = "TrialUserName";

        // 最終起動日
        public const String kLastStartUpDateKey = "LastStartUpDate";

    }
}
