using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonTypes;
using Utility;
using Views.Properties;

namespace Views.Widget
{
    public partial class SiteInfoPanel : UserControl
    {
        private SourceWebSite m_displaySite;

        /// <summary>
        /// Every assignment redraws the panel, even when the value is unchanged.
        /// </summary>
        public SourceWebSite displaySite
        {
            get { return this.m_displaySite; }
            set
            {
                this.m_displaySite = value;
                updateWidget();
            }
        }

        public SiteInfoPanel()
        {
            // This must run first, because updateWidget writes to lblSiteName.
            InitializeComponent();
            // Sites listed here show a logo image. Any site missing from this map falls back to
            // its display name as text.
            this.m_imageDic = new Dictionary<SourceWebSite, Image> {
                { SourceWebSite.itp ,Resources.siteInfo_itp },
                { SourceWebSite.athome ,Resources.siteInfo_athome},
                { SourceWebSite.Goonet ,Resources.siteInfo_goo_net},
                { SourceWebSite.GoogleMaps,Resources.siteInfo_google_maps },
                { SourceWebSite.Grunavi,Resources.siteInfo_grunavi },
                { SourceWebSite.HelloWork,Resources.siteInfo_hellowork},
                { SourceWebSite.hotpepper_beauty, Resources.siteInfo_hotpepper_b},
                { SourceWebSite.hotpepper_gourmet,Resources.siteInfo_hotpepper_g },
                { SourceWebSite.RAKUTEN,Resources.siteInfo_rakuten },
                { SourceWebSite.RakutenTravel,Resources.siteInfo_rakuten_travel },
                { SourceWebSite.TownWork,Resources.siteInfo_townwork },
                { SourceWebSite.goo_school,Resources.siteInfo_goo_school},
                { SourceWebSite.yahoo_auction,Resources.siteInfo_yahoo_auction },
                { SourceWebSite.yahoo_beauty,Resources.siteInfo_yahoo_beauty},
                { SourceWebSite.An_area,Resources.siteInfo_an_area },
                { SourceWebSite.An_select,Resources.siteInfo_an_select},
                { SourceWebSite.An_regular,Resources.siteInfo_an_regular},
                { SourceWebSite.e_aidem,Resources.siteInfo_e_aidem},
                { SourceWebSite.FromANavi,Resources.siteInfo_fromAnavi },
                { SourceWebSite.en_challenge_hata,Resources.siteInfo_en_challenge_hata},
                { SourceWebSite.mynavi_baito,Resources.siteInfo_mynavi_baito},
                { SourceWebSite.jobsense,Resources.siteInfo_jobsense },
                { SourceWebSite.rikunavi_next,Resources.siteInfo_rikunavi_next },
                { SourceWebSite.en_tenshoku,Resources.siteInfo_en_tenshoku},
                { SourceWebSite.mynavi,Resources.siteInfo_mynavi },
                { SourceWebSite.doda,Resources.siteInfo_doda},
                { SourceWebSite.find_job,Resources.siteInfo_find_job_},
                { SourceWebSite.domo_net,Resources.siteInfo_domo_net },
                { SourceWebSite.Alzo,Resources.siteInfo_alzo},
                { SourceWebSite.Create,Resources.siteInfo_create},
                { SourceWebSite.journalNetwork , Resources.siteInfo_journalNetwork } ,
                { SourceWebSite.yumex , Resources.siteInfo_yumex } ,        
                            
            };
        }

        
        private Dictionary<SourceWebSite, Image> m_imageDic ;
        private void updateWidget()
        {
            // With a logo, the label is cleared so no text is drawn over the image. Without one,
            // the background is reset to null so an earlier site's logo does not remain behind the
            // name.
            if (m_imageDic.ContainsKey(this.displaySite))
            {
                this.lblSiteName.Text = "";
                this.BackgroundImage = this.m_imageDic[this.displaySite];
            }
            else
            {
                this.lblSiteName.Text = EnumUtl.getDisplayName(this.displaySite);
                this.BackgroundImage = null;
            }            
        }
    }
}
