/*
 * Concrete activation values that forward the state property unchanged to the base, keep
 * withEnhance in memory only, and treat trial activation as registered when the registry holds a
 * marker value.
 */
using System;

using CommonTypes;
using Utility;

namespace Activation
{
    public class ActivationValuesTest : ActivationValuesBase
    {
        #region IActivationValues メンバ

        public override ActivationState activateState
        {
            get
            {
                return base.activateState;
            }
            set
            {
                base.activateState = value;
            }
        }

        public override Boolean withEnhance
        {
            get;
            set;
        }

        #region 体験版化
        public override Boolean isTrialRegisted
        {
            get
            {
                // True only when the stored text is exactly "OK"; any other value, including null,
                // gives false.
                String okStr = m_registryUtl.readString(AppDefinesConst.kTrialActivationKey);
                return okStr == "OK";
            }
        }
        #endregion

        #endregion

        public ActivationValuesTest(RegistryUtl regUtl)
            : base(regUtl)
        {
        }
    }
}
