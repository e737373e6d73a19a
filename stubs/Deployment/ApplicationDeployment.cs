// Stand-in for ClickOnce (System.Deployment.Application), which Mono doesn't have. The program
// asks it only whether it was installed through ClickOnce, and for that install's version.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        /// <summary>
        /// A ClickOnce install runs with an activation context from its manifest; a program
        /// started from its folder, as here, has none.
        /// </summary>
        public static bool IsNetworkDeployed
        {
            get { return AppDomain.CurrentDomain.ActivationContext != null; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get
            {
                if (!IsNetworkDeployed) throw new InvalidOperationException("not deployed through ClickOnce");
                return new ApplicationDeployment();
            }
        }

        /// <summary>
        /// The version of the running install.
        /// </summary>
        public Version CurrentVersion
        {
            get { return System.Reflection.Assembly.GetEntryAssembly().GetName().Version; }
        }
    }
}
